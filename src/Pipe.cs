using UnityEngine;

public class Pipe : MonoBehaviour {
	public GameObject destiny;
	public Transform tExit;
	public float exitForce;
	bool activat;

	// Start is called before the first frame update
	void Start() {
		activat = true;
	}

	// Update is called once per frame
	void Update() {
		
	}
	
	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "Player" && activat) {
			// With destiny set, the player leaves through destiny's tExit, and the cooldown starts
			// on destiny.
			if (destiny) {
				destiny.GetComponent<Pipe>().Transporta(col.gameObject);
			} else {
				Transporta(col.gameObject);
			}
		}
	} //OnTriggerEnter2D
	
	void Activa () {
		activat = true;
	} //Activa
	
	public void Transporta (GameObject player) {
		// The one-second cooldown stops a player landing in this trigger from being sent straight
		// back.
		activat = false;
		Invoke("Activa", 1f);
		player.transform.position = tExit.position;
		Rigidbody2D rb = player.GetComponent<Rigidbody2D>();
		// Clears the old velocity so that only the exit push sets the speed.
		rb.velocity = Vector2.zero;
		rb.AddForce(tExit.up * exitForce);
	} //Transporta
}
