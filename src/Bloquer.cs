/*
 * Keeps the player's movementBloqued flag set while at least one Player collider is inside this
 * trigger.
 */
using UnityEngine;

public class Bloquer : MonoBehaviour {

	int colliding = 0;
	void Start () {
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			colliding++;
			// A count is kept so the flag clears only when the last overlapping collider leaves.
			if(colliding == 1){
				col.gameObject.GetComponent<Player> ().movementBloqued = true;
			}
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			colliding--;
			if(colliding == 0){
				col.gameObject.GetComponent<Player> ().movementBloqued = false;
			}
		}
	}
}
