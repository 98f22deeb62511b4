/*
 * While the player is inside this trigger, pulls it toward this object's position each physics
 * step with a constant force. The player's body and transform are cached on first entry.
 */
using UnityEngine;

public class ExitForce : MonoBehaviour {

	Rigidbody2D rb;
	Transform tPlayer;
	int colliding = 0;
	public float force;

	void Start () {
	}

	void FixedUpdate(){
		if (colliding > 0 && rb) {
			rb.AddForce ((transform.position - tPlayer.transform.position).normalized * force);
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			colliding++;
			if(!rb){
				tPlayer = col.gameObject.transform;
				rb = col.gameObject.GetComponent<Rigidbody2D>();
			}
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			colliding--;
		}
	}
}
