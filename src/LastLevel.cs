/*
 * Provides two button handlers: one stores "rtd" as 1000, returns to the menu and asks Master to
 * rate the game; the other only returns to the menu.
 */
using UnityEngine;

public class LastLevel : MonoBehaviour {

	public void YesRate(){
		PlayerPrefsElite.SetInt ("rtd", 1000);
		Master.MasterGO.GetComponent<Master>().MenuButton ();
		Master.MasterGO.GetComponent<Master> ().RateGame ();
	}
	public void Menu(){
		Master.MasterGO.GetComponent<Master>().MenuButton ();
	}
}
