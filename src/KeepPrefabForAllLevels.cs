using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Skips instantiating when an object named SecureKeysManager exists. GameObject.Find sees only
/// active objects, so an inactive copy does not prevent a second one.
/// </summary>
public class KeepPrefabForAllLevels : MonoBehaviour {
	public Transform SecureKeysManager;  // prefab which has the component that you want to persist through all levels
		
	/**
	 * Instantiates the prefab only if it doesn't exist
	 * already to prevent there being more than one prefab 
	 * of the same type in the entire game.
	 */
	void Awake () {
		// if instance of prefab doesn't exist in hierarchy
		if (GameObject.Find("SecureKeysManager") == null){ // "SecureKeysManager" is the name given to the prefab, so make sure to use the same one
		
			// create prefab within script
			Transform prefab = (Transform) Instantiate(SecureKeysManager, Vector3.zero, Quaternion.identity);
			prefab.name = "SecureKeysManager"; // .name removes the (clone) text when the name appears in the hierarchy
			
			// dont destroy it on load
			DontDestroyOnLoad (prefab.gameObject);
			
		}
	}
}
