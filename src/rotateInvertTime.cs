/*
 * Swings back and forth, reversing omega each time rotateTime elapses, then changing that period
 * by timeIncrement.
 */
using UnityEngine;

public class rotateInvertTime : MonoBehaviour
{
	public Vector3 omega0;
	private Vector3 omega;
	public float rotateTime;
	public float currentTime;
    public float timeIncrement, timeLimit;

	// Start is called before the first frame update
	void Start()
	{
		omega = omega0;
	}

	// Update is called once per frame
	void Update()
	{
		currentTime += Time.deltaTime;
		if (currentTime > rotateTime)
		{
			omega = -omega;
			currentTime = 0;
            rotateTime += timeIncrement;
            // Example: rotateTime 1, increment -0.5, limit 0.8 gives 0.5, below the limit, so the
            // increment becomes 0.5 and the period returns to 1.
            if((timeIncrement < 0 && timeLimit > rotateTime) || (0 > timeIncrement && rotateTime < 0))
            {
                timeIncrement = -timeIncrement;
                rotateTime += timeIncrement;
            }
           
		}

		transform.eulerAngles += omega * Time.deltaTime;
	}
}
