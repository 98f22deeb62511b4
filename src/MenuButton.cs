/*
 * Sets a level button's image alpha and shows stars from the value stored for that level,
 * returning that value to the caller.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuButton : MonoBehaviour {

	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	Image im;
	public int lv;

	public int UpdateState(int level, bool locked, float alpha){
		if (im == null) {
			im = GetComponent<Image>();
		}
		Color c = im.color;
		c.a = alpha;
		im.color = c;

		int value = PlayerPrefs.GetInt ("lv" + level.ToString ());
		// Value 1 shows only the middle star; 2 shows the two outer stars moved in to x of -7 and
		// 7; 3 shows all three with the outer ones at -13 and 13; any other value hides all three.
		if (value == 1) {
			s1.SetActive (false);
			s2.SetActive (true);
			s3.SetActive (false);
		} else if (value == 2) {
			s1.SetActive (true);
			s2.SetActive (false);
			s3.SetActive (true);
			s1.transform.localPosition = new Vector3(-7,-11.2f,0);
			s3.transform.localPosition = new Vector3(7,-11.2f,0);
		} else if (value == 3) {
			s1.SetActive (true); 
			s2.SetActive (true);
			s3.SetActive (true);
			s1.transform.localPosition = new Vector3(-13,-11.2f,0);
			s3.transform.localPosition = new Vector3(13,-11.2f,0);
		} else {
			s1.SetActive (false);
			s2.SetActive (false);
			s3.SetActive (false);
		}
		return value;
	}
}
