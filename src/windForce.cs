/*
 * Pushes a Player body along this object's up axis every physics step while activat is set and a
 * Player is inside the trigger, counting trigger enters and exits to track presence.
 */
using UnityEngine;

public class windForce : MonoBehaviour 
{
	Rigidbody2D rb;
	public bool activat;
	int colliding;
	public float force;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if(activat && colliding > 0 && rb)
		{
			rb.AddForce((transform.up)*force);
		}
	}


	void OnTriggerEnter2D (Collider2D col) 
	{
		if(col.gameObject.tag == "Player")
		{
			colliding ++;
			if(!rb)
			{
				rb = col.gameObject.GetComponent<Rigidbody2D>();
			}
		}
	}



	void OnTriggerExit2D (Collider2D col) 
	{
		if(col.gameObject.tag == "Player")
		{
			colliding --;
		}
	}
}
