/*
 * Acts as a switch: a player touch flips state, shows or hides the inner part, and enables or
 * disables a target component or the whole target object. Touches are ignored for 0.3 s after each
 * press.
 */
using UnityEngine;

public class Interruptor : MonoBehaviour {

	public GameObject targetObject;
	public GameObject interruptorInner;
	public string targetComponent;
	private bool activat = false;
	public bool state;
	public bool disableObject;
	
	void Start () {
		// State is inverted here because Toggle inverts it again, so the inspector value is what
		// applies at start.
		state = !state;
		activat = true;
		Toggle (true);
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Player" && activat){
			activat = false;
			Toggle(false);
			Invoke("Activa", 0.3f);
		}
		
	}
	
	private void Toggle(bool initial = false){
		state = !state;
		interruptorInner.SetActive (state);
		if (disableObject) {
			targetObject.SetActive(state);
		} else {
			// At start a masterToggle switch doesn't report to its group, so the group count
			// reflects only presses.
			if(initial && targetComponent == "masterToggle")
				return;
			switch(targetComponent){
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
			}
		}
	}
	private void Activa(){
		activat = true;
	}
}
