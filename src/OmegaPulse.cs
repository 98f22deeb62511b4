using UnityEngine;

public class OmegaPulse : MonoBehaviour {
	public bool invert;
	public float frequency;
	public float frequency0;
	public float force;
	Rigidbody2D rb;
	int sign = 1;

	// Start is called before the first frame update
	void Start() {
		rb = GetComponent<Rigidbody2D>();
		// The first pulse comes after frequency0 seconds, then one every frequency seconds.
		Invoke("Pulse", frequency0);
	}
	
	public void Pulse() {
		rb.AddTorque(sign * force);
		// With invert set, the torque direction alternates on each pulse.
		if (invert) sign = -sign;
		Invoke("Pulse", frequency);
	}
}
