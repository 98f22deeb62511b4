/*
 * Stores the answer to a prompt under "GPG" (10 for yes, 5 for no), destroys the prompt and
 * reactivates the main menu.
 */
using UnityEngine;

public class UIGPG : MonoBehaviour {

	public void YesGPG(){
		PlayerPrefs.SetInt("GPG",10);
		Destroy(this.gameObject);
		Master.UIMENU.SetActive(true);
	}

	public void NoGPG(){
		PlayerPrefs.SetInt("GPG",5);
		Destroy(this.gameObject);
		Master.UIMENU.SetActive(true);
	}

}
