/*
 * On each tap at least 0.5 units from the player, this point moves to the tap, stops the player
 * and pushes it toward the point, showing particles that hide after half a second or when the
 * player reaches the point. The tap position is static, so a freshly started instance appears
 * where the last tap was.
 */
using UnityEngine;

public class GravityPoint : MonoBehaviour 
{
	public static bool activat;
	public static Vector2 position;
	public GameObject particles;
	private Rigidbody2D rbPlayer;
	private Transform tPlayer;
	private float force;
	private float minDistance;
	private float maxDistance;
	

	void Start () 
	{
		GameObject player = GameObject.FindWithTag("Player");
		tPlayer = player.transform;
		rbPlayer = player.GetComponent<Rigidbody2D>();
		activat = false;
		transform.position = position;
		force = 200;
		minDistance = 2;
		maxDistance = 5f;
	}

	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			position = Input.mousePosition;
			position = Camera.main.ScreenToWorldPoint(position);
			Vector2 dir = position - (Vector2)tPlayer.position;
			float distance = dir.magnitude;
			if(distance < 0.5f)
			{
				return;
			}
			
			activat = false;
			Invoke("Amaga",0.5f);
		
			particles.SetActive(true);
			rbPlayer.velocity = Vector2.zero;
			transform.position = position;

			// Distance is clamped to 2–5 units, so the push is 400 to 1000; a tap 8 units away
			// pushes as if it were 5.
			if(distance > maxDistance)
			{
				distance = maxDistance;
			}
			else if(distance < minDistance)
			{
				distance = minDistance;
			}

			rbPlayer.AddForce (force * dir.normalized * distance);

		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			activat = false;
			particles.SetActive(false);
		}	
	}


    public void Amaga()
	{
		particles.SetActive(false);
	}

    public void Desactiva()
    {
        particles.SetActive(false);
        enabled = false;
    }
}
