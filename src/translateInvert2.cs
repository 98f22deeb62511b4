/*
 * Moves the object along its normalised direction, alternating between speed1 for moveTime1
 * seconds and speed2 for moveTime2 seconds.
 */
using UnityEngine;

public class translateInvert2 : MonoBehaviour {

	public float speed1, speed2, moveTime1, moveTime2, currentTime;
    public Vector3 direction;
	private float speed, moveTime;
	private Vector3 currentDirection;

	// Use this for initialization
	void Start () {
		speed = speed1;
		moveTime = moveTime1;
		direction = direction.normalized;
		currentDirection = direction*speed;
	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		if (currentTime>=moveTime){
			// The phase is recognised by comparing speeds. If speed1 equals speed2, every phase
			// after the first lasts moveTime2.
			if (speed == speed1){
				speed = speed2;
				moveTime = moveTime2;
			}
			else{
				speed = speed1;
				moveTime = moveTime1;
			}	
			currentTime = 0;
			currentDirection = direction*speed;
		}
		transform.position+=Time.deltaTime*(currentDirection);
	}
}
