/*
 * Keeps the object through scene loads, then destroys it two seconds after Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerExplosion : MonoBehaviour {
	void Awake() {
		Application.DontDestroyOnLoad(this.gameObject);
	} //Awake

	void Start() {
		Destroy (this.gameObject, 2f);
	} //Start
}
