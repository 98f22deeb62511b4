/*
 * When an object tagged "transportable" leaves this trigger, it is moved to destiny, keeping its
 * own y or else its own x when asked.
 */
using UnityEngine;

public class Transporter : MonoBehaviour {

	public Vector3 destiny;
	public bool preserveY, preserveX;

	// Use this for initialization
	void Start () {
		

	}

	void OnTriggerExit2D(Collider2D col){

		if (col.gameObject.tag == "transportable"){
			// preserveY takes priority over preserveX. The kept coordinate is written into destiny
			// itself, so it stays there until the next object overwrites it.
			if (preserveY == true)
				destiny.y = col.gameObject.transform.position.y;
			else if (preserveX == true)
				destiny.x = col.gameObject.transform.position.x;
			col.gameObject.transform.position = destiny;
		}

		
	}
}
