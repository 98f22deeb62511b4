using UnityEngine;
using UnityEngine.UI;

public class disableToggleLog : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides the object as soon as the scene starts.
		gameObject.SetActive (false);
	}
}
