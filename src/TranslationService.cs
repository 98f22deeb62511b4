/*
 * A static wrapper that passes an id and optional insert text to AutoTranslate.GetString.
 */
using UnityEngine;
using Assets.SimpleLocalization;

public class TranslationService {

	// Use this for initialization
	void Start () {
		
	}
	
	public static string GetString (string id, string insertString = "")
    {
        return AutoTranslate.GetString (id, insertString);        
    }
}
