/*
 * Each physics step, moves the camera a quarter of the way toward the player and fixes z at -10.
 * Each axis is then pinned to 0 when it isn't allowed, or clamped to its min/max range when it is.
 */
using UnityEngine;

public class CameraTranslator : MonoBehaviour{

	private const float acceleration = 1.0f;

	Transform tPlayer;
	public bool allowX;
	public bool allowY;

	public float minXPos;
	public float minYPos;
	public float maxYPos;
	public float maxXPos;
	public float minMovement;
	public float interpVelocity;
	private Vector3 targetPos;
	public float speed = 10;

	void Start(){
		tPlayer = GameObject.FindWithTag ("Player").transform;
	}

	void FixedUpdate(){
		Vector3 posNo = transform.position;
		// Camera z is zeroed so that it doesn't enter the distance to the player.
		posNo.z = 0;

		Vector3 diff = tPlayer.position - posNo;
		float diffMag = diff.magnitude;

		if(diffMag > minMovement){
			interpVelocity = diffMag * 5;
			targetPos = posNo + diff.normalized * interpVelocity * Time.deltaTime; 
		}
			// Example: with the camera at (0,0) and the player at (8,4), the new position is (2,1)
			// before clamping, so the gap shrinks by a quarter each step.
			Vector3 targetPosCorrect = Vector3.Lerp(posNo, tPlayer.position, 0.25f);
			targetPosCorrect.z = -10;
		if (!allowX) {
			targetPosCorrect.x = 0.0f;
		} else if(targetPosCorrect.x < minXPos){
			targetPosCorrect.x = minXPos;
		} else if(targetPosCorrect.x > maxXPos){
			targetPosCorrect.x = maxXPos;
		}
		if (!allowY) {
			targetPosCorrect.y = 0.0f;
		} else if(targetPosCorrect.y < minYPos){
			targetPosCorrect.y = minYPos;
		} else if(targetPosCorrect.y > maxYPos){
			targetPosCorrect.y = maxYPos;
		}
		transform.position = targetPosCorrect;

	}
}
