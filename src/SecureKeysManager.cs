using UnityEngine;

public class SecureKeysManager : MonoBehaviour
{
	public string[] keys;

    void Awake()
    {
        // Keys must be set in Awake, before other scripts read encrypted preferences.
        PlayerPrefsElite.setKeys(keys);
        // Outside the editor this component removes itself once the keys are set.
        if (!Application.isEditor) Destroy(this);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
