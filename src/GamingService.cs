using UnityEngine;

public class GamingService  {

	void Start () {
	}
	
	void Update () {
		
	}

    void StartGameServices()
    {
        #if UNITY_ANDROID
        #endif
    }

    public static void ShowAchievementsUi()
    {
        #if UNITY_ANDROID
        #endif
    }

    public static void UnlockAchievement(string achievementId)
    {
        #if UNITY_ANDROID
        #endif
    }

}
