using UnityEngine;

public class InterruptorGrup : MonoBehaviour {

	public int required;
	private int current;
	public string targetComponent;
	public GameObject targetObject;
	public GameObject[] targetObjects;
	
	/// <summary>
	/// Each switch that turns on adds one and each that turns off takes one away; the target is
	/// active while the count is at or above required. A chained group (masterToggle) is told only
	/// when the count crosses required.
	/// </summary>
	public void Actualitza(bool increment){
		bool wasActive = current >= required;
		if (increment) {
			current++;
		} else {
			current--;
		}
		if (targetComponent == "masterToggle" && wasActive == current >= required) {
			return;
		}
		if (current >= required) {
			Toggle (true);
		} else {
			Toggle (false);
		}
	}
	private void Toggle(bool state){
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
		case "exit":
			targetObject.GetComponent<Exit>().Toggle(state);
			break;
		case "exitTranslate":
			// exitTranslate expects targetObjects to hold the exit first and the mover second.
			targetObjects[0].GetComponent<Exit>().Toggle(state);
			targetObjects[1].GetComponent<translate>().enabled = state;
			break;
		}
	}
}
