/*
 * Makes the Player's body kinematic and turns off this object's circle collider when the Player
 * leaves the trigger; disabling this component restores both.
 */
using UnityEngine;

public class FreezePlayer : MonoBehaviour {
	private bool freezed;
	private Rigidbody2D rb;

	void OnDisable() {
		if (freezed) {
			if (rb) {
				rb.isKinematic = false;
				freezed = false;
				GetComponent<CircleCollider2D> ().enabled = true;
			}
		}
	}

	void OnTriggerExit2D (Collider2D col) {	
		if (col.gameObject.tag == "Player") {
			if (!rb) {
				rb = col.gameObject.GetComponent<Rigidbody2D> ();
			}

			rb.isKinematic = true;
			freezed = true;
			GetComponent<CircleCollider2D> ().enabled = false;

		}
	}
}
