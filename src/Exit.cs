/*
 * While the exit is open, handles the player reaching it. It adds the run's time to a stored
 * total, disables and launches the player, stops the camera follow, swaps particles and removes
 * the player. It then rates the run in stars from touches, saves any improvement and unlocks
 * achievements. Finally it plays the end sound and reports the stars to Master.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class Exit : MonoBehaviour {

	public GameObject particlesNormal;
	public GameObject particlesComplete;
	public GameObject exitForce;
	
	void Start () {
	}

	/// <summary>
	/// Opens or closes the exit: the normal particles, the pull object and trigger mode all follow
	/// state, and OnTriggerEnter2D acts only while the collider is a trigger.
	/// </summary>
	public void Toggle(bool state){
		particlesNormal.SetActive (state);
		exitForce.SetActive (state);
		GetComponent<BoxCollider2D> ().isTrigger = state;
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player" && GetComponent<BoxCollider2D> ().isTrigger) {
			// Adds this run's played time, truncated to int, to the running total stored under
			// "time".
			PlayerPrefsElite.SetInt("time",(int)col.gameObject.GetComponent<Player>().playedTime + PlayerPrefsElite.GetInt("time"));

			col.gameObject.GetComponent<CircleCollider2D>().enabled = false;
			col.gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * 1000);
			Camera.main.gameObject.GetComponent<CameraTranslator>().enabled = false;
			particlesNormal.SetActive(false);
			particlesComplete.SetActive(true);
			col.gameObject.SetActive(false);
			Destroy(col.gameObject, 0.5f);
			exitForce.SetActive(false);
			
			// Best stars saved for this level so far.
			int prevValue = PlayerPrefsElite.GetInt ("lv" + Master.currentLevel.ToString ());
			int currentValue;
			int timeLeft;
			int touch1 = col.gameObject.GetComponent<Player>().star2Touches;
			int touch2 = col.gameObject.GetComponent<Player>().star3Touches;
			int touch3 = Player.currentTouches;
			
			// A level with no saved stars is being finished for the first time, so the
			// finished-level count "lv" goes up by one.
			if (prevValue == 0) {
				PlayerPrefsElite.SetInt ("lv", PlayerPrefsElite.GetInt ("lv") + 1);
			}
			// Timed levels score maxTouches minus the UI's time left instead of the touch count.
			if(col.gameObject.GetComponent<Player>().timeLevel){
				touch3 = col.GetComponent<Player>().maxTouches - Master.UIGAME.GetComponent<UIGame>().timeLeft;
			}
			// Fewer touches give more stars. For example, with star2Touches 5 and star3Touches 3,
			// 6 touches give 1 star, 4 give 2, and 3 or fewer give 3.
			if (touch3 > touch1) {
				currentValue = 1;
			} else if (touch3 > touch2) {
				currentValue = 2;
			} else {
				currentValue = 3;
				if(Master.currentLevel == 56 && PlayerPrefsElite.GetInt("aFast") < 1000){
					Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aFast");
				}
			}
			
			// Only an improvement is saved, and the star total "strs" changes by the difference;
			// going from 1 to 3 stars adds 2.
			if (prevValue < currentValue) {
				if(prevValue == 0){
					Analytics.CustomEvent("lv" + Master.currentLevel.ToString(), new Dictionary<string, object>
					                      {
						{ "stars", currentValue},
					});
				}
				UIMenu.reloadMenu = true;
				PlayerPrefsElite.SetInt("nts",1);
				PlayerPrefsElite.SetInt ("lv" + Master.currentLevel.ToString (), currentValue);
				PlayerPrefsElite.SetInt("strs",PlayerPrefsElite.GetInt("strs")-prevValue+currentValue);
				if(currentValue == 3 && Master.currentLevel == 69 && PlayerPrefsElite.GetInt("aFast") < 1000){
					Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aFast");
				}
				int totalScore = PlayerPrefsElite.GetInt("strs");
				// Thresholds are nested, so a high total also unlocks every lower star achievement
				// whose stored value is below 1000.
				if(totalScore >= 50){
					if(PlayerPrefsElite.GetInt("aBeginner") < 1000){
						Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aBeginner");
					}
					if(totalScore >= 150){
						if(PlayerPrefsElite.GetInt("aAdvanced") < 1000){
							Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aAdvanced");
						}
						if(totalScore >= 200){
							if(PlayerPrefsElite.GetInt("aExpert") < 1000){
								Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aExpert");
							}
							if(totalScore >= 225){
								if(PlayerPrefsElite.GetInt("aPerfectionist") < 1000){
									Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aPerfectionist");
								}
							}
						}
					}
				}

				int lv = Master.currentLevel;

				// Chapter achievements follow the same nesting on the level number, in steps of 15
				// up to 75, where the end achievement also unlocks; they are checked only when the
				// stars improved.
				if(lv >= 15){
					if(PlayerPrefsElite.GetInt("aCh1") < 1000){
						Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aCh1");
					}
					if(lv >= 30){
						if(PlayerPrefsElite.GetInt("aCh2") < 1000){
							Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aCh2");
						}
						if(lv >= 45){
							if(PlayerPrefsElite.GetInt("aCh3") < 1000){
								Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aCh3");
							}
							if(lv >= 60){
								if(PlayerPrefsElite.GetInt("aCh4") < 1000){
									Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aCh4");
								}
								if(lv >= 75){
									if(PlayerPrefsElite.GetInt("aCh5") < 1000){
										Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aCh5");
									}
									if(PlayerPrefsElite.GetInt("aEnd") < 1000){
										Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aEnd");
									}
								}
							}
						}
					}
				}
			}
			// A finish with no sounds played increments the "aNinja" counter; on the tenth such
			// finish the achievement is unlocked instead of the count being stored.
			if (Player.playedSounds == 0) {
				int ninjaCon = PlayerPrefsElite.GetInt ("aNinja");
				if (PlayerPrefsElite.GetInt ("aNinja") < 1000) {
					ninjaCon ++;
					if(ninjaCon >= 10){
						Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker> ().Unlock ("aNinja");
					}else{
						PlayerPrefsElite.SetInt("aNinja", ninjaCon);
					}
				}
			}
			Master.MasterGO.GetComponent<Master> ().UISound ("end");
			// currentValue is this run's stars, not the stored best.
			Master.MasterGO.GetComponent<Master> ().CompleteLevel (currentValue);
		}
	}
}
