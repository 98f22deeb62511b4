/*
 * Acts as a single-use trigger: when a Player-tagged collider enters while activat is set, it
 * destroys its own object and applies the action named by targetComponent.
 */
using System.Collections.Generic;
using UnityEngine;

public class OneTimeToggle : MonoBehaviour {
	public GameObject targetObject;
	public GameObject[] targetObjects;
	public string targetComponent;
	public bool activat;
	static Dictionary <string, int> i;

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Player" && activat) {
			activat = false;
			this.enabled = false;
			// Destroy takes effect after the current frame, so the Toggle call below still runs.
			Destroy(this.gameObject);

			Toggle(true);
		}
	}
	
	/// <summary>
	/// state is used only by the enabling cases; disable, enable and chaser ignore it.
	/// </summary>
	void Toggle (bool state) {
		// An unrecognized targetComponent matches no case and does nothing.
		switch (targetComponent) {
			case "disable":
				targetObject.SetActive (false);
				break;
				
			case "enable":
				targetObject.SetActive (true);
				break;
				
			case "translate":
				targetObject.GetComponent<translate>().enabled = state;
				break;
				
			case "translateInvert":
				targetObject.GetComponent<translateInvert>().enabled = state;
				break;
				
			case "rotate":
				targetObject.GetComponent<rotate>().enabled = state;
				break;

			case "rotateInvert":
				targetObject.GetComponent<rotateInvert>().enabled = state;
				break;

			case "masterToggle":
				targetObject.GetComponent<InterruptorGrup>().Actualitza(state);
				break;
				
			case "chaser":
				// A non-empty targetObjects list takes priority over targetObject.
				if (targetObjects.Length > 0) {
					for (int x = 0; x < targetObjects.Length; x++) {
						targetObjects[x].GetComponent<Chaser>().enabled = true;
					}
				} else {
					targetObject.GetComponent<Chaser>().enabled = true;
				}
				break;
				
		} //endswitch
	} //toggle

	void Activa () {
		activat = true;
	}
}
