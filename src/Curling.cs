/*
 * Switches a configured target on while a Player body rests inside this trigger, and off when it
 * moves again or leaves. The enter and exit callbacks keep the overlap count and start or stop
 * checking; Update tests the speed and calls Toggle, which picks what to switch by the
 * targetComponent string.
 */
using UnityEngine;

public class Curling : MonoBehaviour {

	/// <summary>
	/// Counts the Player colliders overlapping the trigger, so checking starts only on the first
	/// entry and stops only on the last exit.
	/// </summary>
	private int colliding;
	private bool activat;

	public GameObject targetObject;
	public GameObject[] targetObjects;
	public string targetComponent;

	private bool checking;
	private Rigidbody2D rb;

	void Update () {
		if (checking) {
			if (rb) {
				// Below 0.1 the body counts as resting; activat keeps Toggle from running again
				// every frame.
				if (rb.velocity.magnitude < 0.1f) {
					if (!activat) {
				 		Toggle (true);
					}
				}
				else if (activat) {
					Toggle (false);
				}
			}

		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Player") {
			colliding += 1;
			if (colliding == 1) {
				if (!rb) {
					rb = col.gameObject.GetComponent<Rigidbody2D> ();
				}
				checking = true;
			}
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.tag == "Player") {
			colliding -= 1;
			if (colliding == 0) {
				checking = false;
				Toggle (false);
			}
		}
	}

	void Toggle(bool state) {
		activat = state;
		switch (targetComponent) {
			case "translate":
				if (targetObjects.Length > 0) {
					for (int i = 0; i < targetObjects.Length; i++) {
						targetObjects [i].GetComponent<translate> ().enabled = state;		
					}
				}
				else {
					targetObject.GetComponent<translate> ().enabled = state;		
				}
				break;
			case "translateInvert":
				targetObject.GetComponent<translateInvert> ().enabled = state;		
				break;
			case "rotate":
				targetObject.GetComponent<rotate> ().enabled = state;		
				break;
			case "rotateInvert":
				targetObject.GetComponent<rotateInvert> ().enabled = state;		
				break;
			case "exit":
				// Once the ball rests the exit opens for good, and this component then switches
				// itself off so Update stops.
				if (state) {
					targetObject.GetComponent<Exit> ().Toggle (true);
					this.enabled = false;
				}
				break;
		}

	}
}
