/*
 * Slides an exit confirmation panel up to maxYPos whenever it is active. Yes quits the
 * application, and No slides the panel down to minYPos and deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIAskExit : MonoBehaviour {
	private string state = "showing";
	public float maxYPos, minYPos;
	public Vector3 hideSpeed, showSpeed;
	public RectTransform rt;
	

	// Update is called once per frame
	void Update () {
		if (state == "showing") {
			rt.localPosition += Time.deltaTime * showSpeed;
			if (rt.localPosition.y >= maxYPos) {
				state = "shown";
				rt.localPosition = new Vector3(0,maxYPos,0);
			}
		} else if (state == "hidding") {
			rt.localPosition += Time.deltaTime * hideSpeed;
			if (rt.localPosition.y <= minYPos) {
				// Resetting to showing makes the panel rise again the next time it is activated.
				state = "showing";
				gameObject.SetActive(false);
				rt.localPosition = new Vector3(0,minYPos,0);
			}
		}
	}

	public void Yes(){
		Application.Quit();
	}

	public void No(){
		state = "hidding";
	}

}
