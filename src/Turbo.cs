/*
 * Pushes the rigidbody along its up axis, and optionally twists it, once every frequency seconds
 * from Start onward.
 */
using UnityEngine;

public class Turbo : MonoBehaviour {
	private Rigidbody2D rb;
    public float force, moment, frequency;
	public bool rotate;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();
		Invoke("Pulse",frequency);

	}


	void Pulse (){
		rb.AddForce(transform.up.normalized*force);
		if (rotate == true)
			rb.AddTorque(moment);

		// Pulse schedules itself again here, and that keeps the pulses repeating.
		Invoke("Pulse",frequency);

	}


}
