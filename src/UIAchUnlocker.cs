/*
 * Shows unlock notifications one at a time in a sliding banner. Unlock records an achievement as
 * unlocked (value 1000) and sets "nts" to 1, but skips that for the three notification-only names.
 * It then activates the object and queues the name. Update raises the banner to maxYPos, holds it
 * for two seconds via HideTimer and lowers it to minYPos. Then PrepareAchievement takes the next
 * queued name, or turns the object off when the queue is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Assets.SimpleLocalization;

public class UIAchUnlocker : MonoBehaviour {

	/// <summary>
	/// Names waiting to be shown. A name already waiting is not added twice, but one already
	/// dequeued can be queued again.
	/// </summary>
	private Queue<string> toBeUnlocked = new Queue<string>();
	public Text nameText;
	public float maxYPos, minYPos;
	public Vector3 hideSpeed, showSpeed;
	public RectTransform rt;
	public Image im;
	private string state = "hidden";

	// Update is called once per frame
	void Update () {
		if (state == "showing") {
			rt.localPosition += Time.deltaTime * showSpeed;
			if (rt.localPosition.y >= maxYPos) {
				state = "shown";
				rt.localPosition = new Vector3(0,maxYPos,0);
				Invoke("HideTimer",2f);
			}
		} else if (state == "hidding") {
			rt.localPosition += Time.deltaTime * hideSpeed;
			if (rt.localPosition.y <= minYPos) {
				// Called each time the banner is fully down. With nothing left, state becomes
				// hidden and the object deactivates.
				PrepareAchievement();
				rt.localPosition = new Vector3(0,minYPos,0);
			}

		}		
		
	}

	public void HideTimer(){
		state = "hidding";
	}

	void OnDisable(){
		
		Resources.UnloadUnusedAssets();
	}

	private void PrepareAchievement(){
		if (toBeUnlocked.Count > 0)
		{
			string which = toBeUnlocked.Dequeue();
			state = "showing";
			im.sprite = Resources.Load<Sprite>("Textures/Ach/"+which);
			// The three notification names use the contrast material of the Themer on the Master
			// object. Achievement icons use no material.
			if (which == "gameSync" || which=="purchaseError" || which=="purchaseCorrect")
				im.material = Master.MasterGO.GetComponent<Themer>().contrast;
			else
				im.material= null;

			// aFast uses the Lightning key, and a name not listed keeps the previous text.
			switch (which){
			case "aCh1":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter1", string.Empty);
				break;
			case "aCh2":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter2", string.Empty);
				break;
			case "aCh3":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter3", string.Empty);
				break;
			case "aCh4":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter4", string.Empty);
				break;
			case "aCh5":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter5", string.Empty);
				break;
			case "aNinja":
				nameText.text = AutoTranslate.GetString("Achievements.ANNinja", string.Empty);
				break;
			case "aMusician":
				nameText.text = AutoTranslate.GetString("Achievements.ANMusician", string.Empty);
				break;
			case "aBeginner":
				nameText.text = AutoTranslate.GetString("Achievements.ANBeginner", string.Empty);
				break;
			case "aAdvanced":
				nameText.text = AutoTranslate.GetString("Achievements.ANAdvanced", string.Empty);
				break;
			case "aExpert":
				nameText.text = AutoTranslate.GetString("Achievements.ANExpert", string.Empty);
				break;
			case "aPerfectionist":
				nameText.text = AutoTranslate.GetString("Achievements.ANPerfectionist", string.Empty);
				break;
			case "aEnd":
				nameText.text = AutoTranslate.GetString("Achievements.ANEnd", string.Empty);
				break;
			case "aPersistent":
				nameText.text = AutoTranslate.GetString("Achievements.ANPersistent", string.Empty);
				break;
			case "aFast":
				nameText.text = AutoTranslate.GetString("Achievements.ANLightning", string.Empty);
				break;
			case "aInnocent":
				nameText.text = AutoTranslate.GetString("Achievements.ANInnocent", string.Empty);
				break;
			case "gameSync":
				nameText.text = AutoTranslate.GetString("Notifications.SyncDone", string.Empty);
				break;
			case "purchaseError":
				nameText.text = AutoTranslate.GetString("Buy.Incorrect", string.Empty);
				break;
			case "purchaseCorrect":
				nameText.text = AutoTranslate.GetString("Buy.Correct", string.Empty);
				break;

			}
		}
		else{
			state = "hidden";
			gameObject.SetActive(false);
		}

	}
	public void Unlock(string which){
		if (which != "gameSync" && which != "purchaseCorrect" && which != "purchaseError"){
			PlayerPrefsElite.SetInt(which,1000);
			PlayerPrefsElite.SetInt("nts",1);
		}
		
		// Activated first so that Update runs and animates the banner.
		gameObject.SetActive(true);
		if (!toBeUnlocked.Contains(which))
		{
			toBeUnlocked.Enqueue(which);
		}
		// While the banner is busy, the name just waits in the queue until the banner is next
		// fully down.
		if (state == "hidden")
		{
			PrepareAchievement();
		}
	}

}
