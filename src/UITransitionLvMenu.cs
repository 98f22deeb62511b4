/*
 * Plays a two-phase screen transition that survives scene loads. Transition stores the target
 * scene and starts a 0.7-second phase in which the side panels slide together. The scene then
 * loads, the menu UI is restored, and the upper panel slides away for 0.7 seconds before the
 * object destroys itself.
 */
using UnityEngine;

public class UITransitionLvMenu : MonoBehaviour 
{
	public RectTransform upIm;
	public RectTransform leftIm;
	public RectTransform rightIm;

	string state;
	public Vector3 speedUp;
	public Vector3 speedSide;
	float timeLeft;

	Vector3 posUp;
	Vector3 posLeft;
	Vector3 posRight;

	string sceneToOpen;


	
	void Awake () 
	{
		// Kept across loads so the upOut phase can still run after the new scene replaces the
		// current one.
		GameObject.DontDestroyOnLoad(this.transform.gameObject); 
	}
	
	// Update is called once per frame
	void Update () 
	{
		timeLeft-=Time.deltaTime;
		if(state=="upOut")
		{
			upIm.localPosition = upIm.localPosition + Time.deltaTime*speedUp;
			if(timeLeft<=0)
			{
				timeLeft = 0.7f;
				Destroy(gameObject);
			}
		}
		else if(state=="sideIn")
		{
			rightIm.localPosition = rightIm.localPosition - Time.deltaTime*speedSide;
			leftIm.localPosition = leftIm.localPosition + Time.deltaTime*speedSide;
			if(timeLeft<=0)
			{
				timeLeft = 0.7f;
				state = "upOut";
				upIm.gameObject.SetActive(true);
				rightIm.gameObject.SetActive(false);
				leftIm.gameObject.SetActive(false);

				Master.UIEND.SetActive(false);
				Master.UIMENU.SetActive(true);
				Master.UIGAME.SetActive(false);
				Master.state = "menu";

				Application.LoadLevel(sceneToOpen);
			}
		}


	}


	public void Transition(string who)
	{
		sceneToOpen = who;
		state = "sideIn";
		timeLeft = 0.7f;
		Master.state = "transition";
	}
}
