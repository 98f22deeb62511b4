/*
 * On player contact, unlocks the achievement named by who unless its stored value is already 1000
 * or more, then kills the player.
 */
using UnityEngine;

public class KillerAchievement : MonoBehaviour {

	public string who;

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Player"){
			if(PlayerPrefs.GetInt(who) < 1000){
				Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock(who);
			}
			col.gameObject.GetComponent<Player> ().Kill ();
		}
	}
}
