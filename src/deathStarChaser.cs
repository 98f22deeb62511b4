/*
 * Every frequency seconds, after a first delay of frequency0, kicks its body toward target, or
 * along its up axis when there is no target. It can add torque in alternating directions, and it
 * plays a shrink-then-grow pulse.
 */
using UnityEngine;

public class deathStarChaser : MonoBehaviour {
	
	public Transform target;
	private Rigidbody2D rb;
	public float force;
	public float moment;
	public float frequency;
	public float frequency0;
	public bool rotate;
	public int sign;
	private Vector3 contractSpeed;
	private Vector3 expandSpeed;
	private int contracting = 0;
	private float scale0;
	
	void Start () {
		rb = GetComponent<Rigidbody2D>();
		Invoke ("Pulse", frequency0);
		scale0 = transform.localScale.x;
		// Speeds scale with the starting size; for example, scale0 2 gives shrinking at 3 and
		// growing at 1.5 per second.
		expandSpeed = new Vector3 (0.75f * scale0, 0.75f * scale0, 0.0f);
		contractSpeed = new Vector3 (1.5f * scale0, 1.5f * scale0, 0.0f);
	}
	
	void Update () {
		// A pulse shrinks below 85% of scale0, then grows back and snaps to scale0; states 0 and 3
		// leave the scale alone.
		if (contracting == 1) {//s'contreu
			//contreu
			transform.localScale -= contractSpeed * Time.deltaTime;
			//condició aturar contracció
			if (transform.localScale.x < 0.85f * scale0) {
				//settejar inici expansió
				contracting = 2;
			}
		}else if (contracting == 2){
			//expandeix
			transform.localScale += expandSpeed * Time.deltaTime;
			
			//condició aturar expansió
			if (transform.localScale.x >= scale0) {
				contracting = 3;
				transform.localScale = new Vector3 (scale0, scale0, 1.0f);
			}
		}
	}
	
	void Pulse () {
		if (target) {
			rb.AddForce ((target.position - transform.position).normalized * force);
		} else {
			rb.AddForce (transform.up.normalized * force);
		}
		if (this.rotate) {
			rb.AddTorque(sign*moment);
			// The torque sign flips on each pulse, so the spin kicks alternate direction.
			sign = -sign;
		}
		contracting = 1;
		Invoke ("Pulse", frequency);
	}
}
