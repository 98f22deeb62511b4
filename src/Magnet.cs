/*
 * Pushes the player away with positive force or pulls it in with negative force, at strength
 * force/distance, while it is closer than toggleDistance. An attracting magnet that touches the
 * player sets Player.bloqued and zeroes the player's velocity every step.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {

	Rigidbody2D rb;
	public Transform tPlayer;
	public float force;
	Vector3 direction;
	float distance;
	public float toggleDistance;
	bool bloquing = false;
	
	void Start () {
		rb = tPlayer.gameObject.GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate(){
		if (!tPlayer) {
			return;
		}
		if (bloquing) {
			rb.velocity = Vector3.zero;
		}
		direction = tPlayer.position - transform.position;
		distance = direction.magnitude;

		if (distance < toggleDistance) {
			rb.AddForce(force * direction.normalized/distance);
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player" && force < 0) {
			bloquing = true;
			Player.bloqued = true;
		}
	}
}
