/*
 * Destroys this object when it touches a killer- or exit-tagged object, leaving an explosion
 * prefab at its position.
 */
using UnityEngine;

public class Explotador : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "killer" || col.gameObject.tag == "exit") {
			GameObject gAux = Instantiate (Resources.Load ("Prefabs/PlayerExplosion")) as GameObject;
			gAux.transform.position = transform.position;
			Destroy (gameObject);
		}
	}
}
