/*
 * Fetches the Achievement at order achievementNum from AchievementsManager when the object starts.
 */
using UnityEngine;

public class BtnAchievement : MonoBehaviour {

	public int achievementNum;
	private Achievement achievement;

	void Start(){
		achievement = AchievementsManager.GetAchievementByOrder (achievementNum);
	}
	void BtnClick(){
	}
}
