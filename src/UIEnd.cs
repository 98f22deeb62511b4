/*
 * Plays the end-of-level result. PrepareAnimation resets the panel, lays out one to three centred
 * stars and picks the result text. Update then fades the CanvasGroup in and grows each earned star
 * to maxScale in turn, playing a sound for each. The waiting timer freezes every state while it
 * runs, including the 0.5-second delay at the start and the 0.3-second pause after each star.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.SimpleLocalization;


public class UIEnd : MonoBehaviour {
	private string state = "None";
	public GameObject endStar1, endStar2, endStar3, preArrow;
	public Vector3 scaleSpeed;
	public float maxScale;
	/// <summary>
	/// Earned star count. Star 1 always grows, and stars 2 and 3 grow only when this exceeds 1 and
	/// 2.
	/// </summary>
	private int starsTarget;
	public Text resultEndText;
	private float waiting, alpha;
	private CanvasGroup cg;
	public float speedShow;

	// Update is called once per frame
	void Update () {
		if (waiting>0){ 
			waiting-=Time.deltaTime;
			return;}

		if (state == "showing"){
			alpha += Time.deltaTime * speedShow;
			if (alpha >= 1){
				// The fade stops at 0.8 rather than 1, and only then does the panel accept input.
				alpha = 0.8f;
				state = "s1";
				cg.interactable = true;
			}
			cg.alpha = alpha;
		}
		else if (state == "s1"){
			endStar1.transform.localScale += scaleSpeed * Time.deltaTime;
			if (endStar1.transform.localScale.x >= maxScale){
				endStar1.transform.localScale = new Vector3(maxScale,maxScale,1);
				// Unearned stars stay at zero scale. For example, two stars runs s1, then s2, then
				// done.
				if (starsTarget > 1)
					state = "s2";
				else
					state = "done";
				Master.MasterGO.GetComponent<Master>().UISound("s1");
				waiting=0.3f;
			}
		}
		else if (state == "s2"){
			endStar2.transform.localScale += scaleSpeed*Time.deltaTime;
			if (endStar2.transform.localScale.x >= maxScale){
				endStar2.transform.localScale = new Vector3(maxScale,maxScale,1);
				if (starsTarget > 2)
					state = "s3";
				else
					state = "done";
				Master.MasterGO.GetComponent<Master>().UISound("s2");
				waiting=0.3f;
			}
		}
		else if (state == "s3"){
			endStar3.transform.localScale += scaleSpeed * Time.deltaTime;
			if (endStar3.transform.localScale.x >= maxScale){
				endStar3.transform.localScale = new Vector3(maxScale,maxScale,1);
				state = "done";
				Master.MasterGO.GetComponent<Master>().UISound("s3");
				waiting=0.3f;
			}
		}
		if (state == "done")
		{
			// When "nts" is 1 the component disables itself and Update stops. Otherwise it keeps
			// running in done2, which matches no branch. PrepareAnimation re-enables it either
			// way.
			if(PlayerPrefsElite.GetInt("nts") == 1)
			this.enabled = false;
			state = "done2";
		}

	}



	public void PrepareAnimation(int stars){
		this.enabled = true;
		starsTarget = stars;
		 state = "showing";
		// The CanvasGroup is fetched on first use, because PrepareAnimation may run before
		// anything else sets it.
		if (!cg)
			cg = this.GetComponent<CanvasGroup>();
		cg.interactable = false;
		alpha = 0;
		waiting=0.5f;
		cg.alpha = 0;
		// Level 1 has no previous-level arrow.
		if (Master.currentLevel == 1){
			preArrow.SetActive(false);}
		else{
			preArrow.SetActive(true);}
		endStar1.transform.localScale = Vector3.zero;
		endStar2.transform.localScale = Vector3.zero;
		endStar3.transform.localScale = Vector3.zero;
		float pos = endStar1.transform.localPosition.y;
		// All stars share star 1's current y. Any value other than 1 or 2, such as 0 or 4, takes
		// the three-star layout at x -80, 0 and 80 with the perfect text.
		if (stars == 1){
			resultEndText.text = AutoTranslate.GetString("Notifications.CompletedOk", string.Empty);
			endStar1.transform.localPosition = new Vector3(0,pos,0);}
			
		
		else if (stars == 2){
			resultEndText.text = AutoTranslate.GetString("Notifications.CompletedGood", string.Empty);
			endStar1.transform.localPosition = new Vector3(-40,pos,0);
			endStar2.transform.localPosition = new Vector3(40,pos,0);}
		else{
			resultEndText.text = AutoTranslate.GetString("Notifications.CompletedPerfect", string.Empty);
			endStar1.transform.localPosition = new Vector3(-80,pos,0);
			endStar2.transform.localPosition = new Vector3(0,pos,0);
			endStar3.transform.localPosition = new Vector3(80,pos,0);}
	}
}
