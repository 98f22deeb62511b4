/*
 * Keeps its GameObject alive across scene loads from Awake.
 */
using UnityEngine;

public class Persistent : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}
}
