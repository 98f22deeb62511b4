/*
 * Handles a yes/no purchase prompt: yes opens the store page in the browser, and both answers
 * return to the menu through Master.
 */
using UnityEngine;

public class BuyGame : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	public void YesBuy(){
		Application.OpenURL ("http://buy.example");
		Master.MasterGO.GetComponent<Master>().MenuButton ();
	}
	public void NoBuy(){
		Master.MasterGO.GetComponent<Master>().MenuButton ();
	}
}
