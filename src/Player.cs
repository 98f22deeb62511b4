/*
 * Drives the player ball. A tap at least 0.5 units away stops the ball, pushes it toward the tap
 * harder with distance, counts a touch and starts a squash that Update plays out. Start registers
 * the ball with UIGame and starts the game UI with the allowed touches, or with the time limit on
 * timed levels. Wall contacts play bounce sounds, and Kill saves play time, spawns an explosion
 * and schedules a restart.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour 
{
	public float acceleration;
	private bool gravityPoint;
	private Rigidbody2D rb;
	private GameObject UIMENU;
	private const float force = 200f;
	private const float minDistance = 1f;
	private const float maxDistance = 6.5f;
	public int maxTouches;
	public int star3Touches;
	public int star2Touches;
	static public int currentTouches = 0;
	private int colliding;
	private bool sound;
	public bool movementBloqued = false;
	public bool timeLevel = false;
	public int timeLeft;

	private Vector3 contractSpeed;
	private Vector3 expandSpeed;
	private int contracting;
	private float scale0;
	private float contractScale;

	public static bool bloqued = false;


	public static int playedSounds = 0;

	void Start () 
	{
		playedSounds = 0;
		sound = true;
		scale0 = transform.localScale.x;
		expandSpeed = new Vector3(scale0,scale0,0);
		contractSpeed = new Vector3(2*scale0,2*scale0,0);
		UIMENU = GameObject.Find ("UIMENU");
		rb = GetComponent<Rigidbody2D>();

		UIGame.player = gameObject;

		bloqued = false;
		currentTouches = 0;
		if(timeLevel)
		{
			maxTouches = timeLeft;
		}

		Master.UIGAME.GetComponent<UIGame>().Play(maxTouches);
        
    }

    bool dead = false;
    public float playedTime = 0;
	void Update () 
	{
        playedTime += Time.deltaTime;

		// contracting 1 shrinks at twice scale0 per second until below contractScale, 2 grows back
		// at scale0 per second, and 3 ends at exactly scale0.
		if(contracting == 1)
		{
			transform.localScale -= contractSpeed * Time.deltaTime;
			if(transform.localScale.x < contractScale)
			{
				contracting = 2;
			}
		}
		else if(contracting == 2)
		{
			transform.localScale += expandSpeed * Time.deltaTime;
			if(transform.localScale.x >= scale0)
			{
				contracting = 3;
				transform.localScale = new Vector3(scale0,scale0,1);
			}
		}
	}

	public bool Move()
	{
		if(Input.GetMouseButtonDown(0) && !bloqued)
		{
			if(movementBloqued)
			{
				return false;
			}

			Vector2 mousePos = Input.mousePosition;
			mousePos = Camera.main.ScreenToWorldPoint(mousePos);
			Vector2 dir = mousePos - (Vector2)transform.position;
			float distance = dir.magnitude;

			if(distance < 0.5f)
			{
				return false;
			}

			currentTouches++;

			rb.velocity = Vector2.zero;

			if(distance > maxDistance)
			{
				distance = maxDistance;
			}
			else if(distance < minDistance)
			{
				distance = minDistance;
			}

			// With distance clamped to 1–6.5, the push is 140 to 910. For a full-length tap with
			// scale0 1, the squash target is 0.95 − 0.15 = 0.8.
			rb.AddForce (force * 0.7f * dir.normalized * distance);
			
			contractScale = 0.95f*scale0 - 0.15f * (distance/maxDistance);

			contracting = 1;
            return true;

		}
        return false;
	}


    public void Kill()
    {
		// dead stops a second death of the same object, and deaths during a transition are
		// ignored.
		if(dead || Master.state=="transition")
		{
			return;
		}

		PlayerPrefsElite.SetInt ("time", ((int)playedTime) + PlayerPrefsElite.GetInt ("time"));

		dead = true;
		Camera.main.GetComponent<CameraTranslator >().enabled = false;
		GameObject explosion = Instantiate(Resources.Load("Prefabs/PlayerExplosion")) as GameObject;
		explosion.transform.position = transform.position;
		Master.MasterGO.GetComponent<Master>().UISound("dead");
		
		Destroy (gameObject);

		// diedTimes is cleared only on a button restart or a new level, so 20 deaths in a row
		// unlock "aPersistent" unless its stored value has reached 1000.
		UIGame.diedTimes++;
		

		if(UIGame.diedTimes>=20 && PlayerPrefsElite.GetInt("aPersistent")<1000)
		{		
			Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>().Unlock("aPersistent");
		}


        Master.MasterGO.GetComponent<Master>().RestartLevelWithDelay();
      
    }
		
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "wall" || col.gameObject.tag == "transportable")
		{
			// colliding counts the wall overlaps, so only entering the first one makes a sound,
			// with a 0.1 second cooldown.
			colliding++;

			if(colliding == 1 && sound )
			{

				float percentage = rb.velocity.magnitude/15;
				playedSounds++;
				Master.MasterGO.GetComponent<Master>().BounceSound(percentage);
				sound = false;
				Invoke ("ActiveSound",0.1f);
			}

		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.tag == "wall" || col.gameObject.tag == "transportable")
		{
			colliding--;
		}
	}

	void ActiveSound()
	{
		sound = true;
	}
}
