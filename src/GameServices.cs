/*
 * On start, destroys the parent objects of both text labels, which removes those two controls from
 * the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameServices : MonoBehaviour {

	bool showAchievements = false;
	public static bool haveInternet = false;
	public Text tToggle;
	public Text tAchGPG;
	private bool savingToCloud = false;

	// Use this for initialization
	void Start () {
		Destroy (tToggle.transform.parent.gameObject);
		Destroy (tAchGPG.transform.parent.gameObject);
	}	

}
