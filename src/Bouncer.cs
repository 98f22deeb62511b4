/*
 * Pushes the player away when it touches this object, then plays a swell-and-shrink animation. A
 * new push can start only after that animation ends.
 */
using UnityEngine;

public class Bouncer : MonoBehaviour {

	public int force;
	private Rigidbody2D rb;
	private string estat;

	private float scale0;
	private float contractScale;
	public Vector3 contractSpeed;
	public Vector3 expandSpeed;
	/// <summary>
	/// Animation state: 3 is idle, 2 is growing toward contractScale, and 1 is shrinking back to
	/// scale0.
	/// </summary>
	private int contracting = 3;

	void Start(){
		scale0 = transform.localScale.x;
		// Peak size is 20% above the start, so a scale of 2 grows to 2.4 before shrinking.
		contractScale = 1.2f * scale0;
	}

	void Update(){
		if (contracting == 1) {//s'contreu
			//contreu
			transform.localScale -= contractSpeed * Time.deltaTime;
			//condició aturar contracció
			if (transform.localScale.x <= scale0) {
				contracting = 3;
				// The last step can pass below scale0, so the size is reset exactly and z is set
				// to 1.
				transform.localScale = new Vector3 (scale0, scale0, 1.0f);
			}
		}else if (contracting == 2){
			//expandeix
			transform.localScale += expandSpeed * Time.deltaTime;
			if (transform.localScale.x >= contractScale) {
				contracting = 1;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			// The player's Rigidbody2D is cached on first contact and reused afterwards.
			if (rb == null) {
				rb = col.gameObject.GetComponent<Rigidbody2D>();
			}
			if (contracting == 3) {
				contracting = 2;
				rb.velocity = Vector3.zero;
				// The vector points from the bouncer towards the player, so the player is pushed
				// away from it.
				rb.AddForce ((col.transform.position - transform.position).normalized * force);
			}
		}
	}
}
