/*
 * Exposes a LevelLenght field, defaulting to 0, for the inspector.
 */
using UnityEngine;

public class LevelConfig : MonoBehaviour {

	public int LevelLenght = 0;
	private int LevelStart;

	void Start () {
	}
	
}
