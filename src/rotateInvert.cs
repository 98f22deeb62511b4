/*
 * Spins at omega degrees per second, reversing direction every rotateTime seconds.
 */
using UnityEngine;

public class rotateInvert : MonoBehaviour
{
	public Vector3 omega;
	public float rotateTime;
	private float currentTime;

	// Update is called once per frame
	void Update()
	{
		currentTime += Time.deltaTime;
		if (currentTime >= rotateTime)
		{
			omega = -omega;
			currentTime = 0;
		}

		transform.eulerAngles += omega*Time.deltaTime;
	}
}
