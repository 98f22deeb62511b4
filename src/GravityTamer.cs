/*
 * Sets vertical world gravity on start and flips its sign each frame in which the player's touch
 * count has changed.
 */
using UnityEngine;

public class GravityTamer : MonoBehaviour {

	public float gravity;
	private int movesDone = 0;

	void Start () {
		Physics2D.gravity = new Vector2(0, gravity);
	}

	void Update(){
		if (movesDone != Player.currentTouches) {
			movesDone = Player.currentTouches;
			gravity = -gravity;
			Physics2D.gravity = new Vector3 (0, gravity, 0);
		}
	}
}
