/*
 * Moves two side images apart for a level-to-level change that persists across the load.
 * Transition sets the level number and a 0.6-second timer. When it runs out, a level loads, the
 * images reverse for 0.6 seconds, and the object destroys itself.
 */
using UnityEngine;

public class UITransitionLvLv : MonoBehaviour {
	public RectTransform  leftIm, rightIm;

	private bool done;
	public Vector3 speedSide;
	private float timeLeft=1;
	private int sceneToOpen;
	

	void Awake(){
		DontDestroyOnLoad(transform.gameObject);

	}

	// Update is called once per frame
	void Update () {
		timeLeft -= Time.deltaTime;
		rightIm.localPosition += Time.deltaTime * speedSide;
		leftIm.localPosition -= Time.deltaTime * speedSide;
		if (timeLeft <= 0){
			if(!done){
				Master.UIEND.SetActive(false);
				// RATE US PAGE!!
				if (sceneToOpen > 25 && PlayerPrefsElite.GetInt("rtd") < 30){
					PlayerPrefsElite.SetInt("rtd",30);
					Application.LoadLevel("lvRate");

				}
				else
				{
					Application.LoadLevel("lv"+sceneToOpen.ToString());
					// Level 76 loads without the game UI.
					if (sceneToOpen != 76)
						Master.UIGAME.SetActive(true);}

				speedSide = -speedSide;
				done = true;

				Master.state="playing";
				timeLeft = 0.6f;}
			else{
				Destroy(this.gameObject);}
		}	
		
	}

	public void Transition(int who){
		sceneToOpen = who;
		timeLeft = 0.6f;
		Master.state="transition";
	}
}
