using UnityEngine;

/// <summary>
/// Stores myFloat under the key "myFloat" and logs when VerifyFloat confirms it.
/// </summary>
public class FloatTest : MonoBehaviour {
	private float myFloat;
	/// <summary>
	/// It is overwritten in Start only when verification succeeds.
	/// </summary>
	public float newFloat;
	
	// Use this for initialization
	void Start () {		

		// We will start by defining a float myFloat with the value 1.0f
		myFloat = 1.0f;
				
		// We will then store the value in the PlayerPrefsElite by defining a key
		PlayerPrefsElite.SetFloat ("myFloat", myFloat);
		
		// We now want to check that a float has been stored with the key myFloat so we use the function VerifyFloat
		if(PlayerPrefsElite.VerifyFloat ("myFloat")){
			
			// What this will do is read the float value that was previously stored using the key myFloat and store it in newFloat
			newFloat = PlayerPrefs.GetFloat ("myFloat");
			
			// Display a debug log that the value has been received
			Debug.Log ("myFloat return true");
			
		}

	}
}
