/*
 * Rotates around a fixed axis, alternating speed1 for moveTime1 seconds with speed2 for moveTime2
 * seconds.
 */
using UnityEngine;

public class rotateInvert2Time : MonoBehaviour
{
	public float speed1;
	public float speed2;
	public float moveTime1;
	public float moveTime2;

	public float currentTime;
	public Vector3 direction;

	private float speed;
	private float moveTime;
	private Vector3 currentDirection;

	// Start is called before the first frame update
	void Start()
    {
		speed = speed1;
		moveTime = moveTime1;
		// Normalizing makes speed alone set degrees per second, whatever length direction was
		// given.
		direction = direction.normalized;
		currentDirection = direction * speed;
	}

    // Update is called once per frame
    void Update()
    {
		currentTime += Time.deltaTime;
		if (currentTime >= moveTime)
		{
			// The current phase is recognized by comparing speed with speed1.
			if (speed == speed1)
			{
				speed = speed2;
				moveTime = moveTime2;
			}
			else
			{
				speed = speed1;
				moveTime = moveTime1;
			}
			// Resetting to zero drops any overshoot past moveTime.
			currentTime = 0;
			currentDirection = direction * speed;
		}

		transform.localEulerAngles += Time.deltaTime*currentDirection;
	}
}
