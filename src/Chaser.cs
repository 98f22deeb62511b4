/*
 * Accelerates its Rigidbody2D toward target up to maxSpeed. When it touches a killer- or
 * exit-tagged object, it may switch a component on targetObject, then spawns an explosion prefab
 * and destroys itself.
 */
using UnityEngine;

public class Chaser : MonoBehaviour {

	public float speed;
	public float maxSpeed;
	public Transform target;
	private Rigidbody2D rb;
	public string targetComponent;
	public GameObject targetObject;
	
	void Start () {
		rb = GetComponent<Rigidbody2D>();
	}
	
	void FixedUpdate () {
		if(target){
			Vector3 goal = (target.position - transform.position).normalized;
			// Velocity grows by speed per second along the unit direction, then is clamped to
			// maxSpeed; for example, speed 10 adds 0.2 per 0.02 s step.
			rb.velocity += (Vector2) (speed * Time.deltaTime * goal);
			if(rb.velocity.magnitude > maxSpeed){
				rb.velocity = rb.velocity.normalized * maxSpeed;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "killer" || col.gameObject.tag == "exit") {
			// With an empty targetComponent no switch happens, and a name not listed in Toggle
			// matches no case.
			if(targetComponent != string.Empty){
				Toggle(true);
			}

			GameObject gAux = Instantiate (Resources.Load ("Prefabs/PlayerExplosion")) as GameObject;
			gAux.transform.position = transform.position;
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Maps a name to a component on targetObject; masterToggle adds or removes one count on an
	/// InterruptorGrup instead of enabling anything.
	/// </summary>
	private void Toggle(bool state){
		switch(targetComponent){
		case "translate":
			targetObject.GetComponent<translate>().enabled = state;
			break;
		case "translateInvert":
			targetObject.GetComponent<translateInvert>().enabled = state;
			break;
		case "rotate":
			targetObject.GetComponent<rotate>().enabled = state;
			break;
		case "rotateInvert":
			targetObject.GetComponent<rotateInvert>().enabled = state;
			break;
		case "masterToggle":
			targetObject.GetComponent<InterruptorGrup>().Actualitza(state);
			break;
		}
	}
}
