/*
 * Runs a scene change that survives the load. Transition starts state upIn, in which upIm moves
 * down for 0.7 seconds. Then the new scene loads, the end and menu UIs are hidden, the game UI is
 * shown and Master.state becomes "playing". After that the side images move apart for 0.7 seconds,
 * and the object destroys itself.
 */
using UnityEngine;

public class UITransition : MonoBehaviour {
	public RectTransform upIm, leftIm, rightIm;
	string state;
	public Vector3 speedUp, speedSide;
	float timeLeft;
	Vector3 posUp, posLeft, posRight;
	string sceneToOpen;

	void Awake(){
		DontDestroyOnLoad(transform.gameObject);

	}

	// Update is called once per frame
	void Update () {
		// timeLeft counts down in every state, and each phase resets it to 0.7.
		timeLeft -= Time.deltaTime;
		if (state == "upIn") {
			upIm.localPosition -= Time.deltaTime * speedUp;
			if (timeLeft <= 0){
				timeLeft = 0.7f;
				state = "sideOut";
				upIm.gameObject.SetActive(false);
				rightIm.gameObject.SetActive(true);
				leftIm.gameObject.SetActive(true);
				Master.UIEND.SetActive(false);
				Master.UIMENU.SetActive(false);
				Master.UIGAME.SetActive(true);
				Master.state="playing";
				Application.LoadLevel(sceneToOpen);
			}
		} else if (state == "sideOut") {
			rightIm.localPosition += Time.deltaTime * speedSide;
			leftIm.localPosition -= Time.deltaTime * speedSide;
			if (timeLeft <= 0){
				timeLeft = 0.7f;
				state = "None";
                upIm.gameObject.SetActive(false);
				Destroy(this.gameObject);
			}

		}	
		
	}

	public void Transition(string who){
		sceneToOpen = who;
        // Start positions are captured on the first call, when posUp is still zero. Later calls
        // put the images back at those positions.
        if (posUp == Vector3.zero)
        {
            posUp = upIm.localPosition;
            posRight = rightIm.localPosition;
            posLeft = leftIm.localPosition;
        }
        else
        {
            upIm.localPosition = posUp;
            rightIm.localPosition = posRight;
            leftIm.localPosition = posLeft;
        }
        state = "upIn";
		timeLeft = 0.7f;
		this.enabled = true;
		upIm.gameObject.SetActive(true);
		rightIm.gameObject.SetActive(false);
		leftIm.gameObject.SetActive(false);
		Master.state="transition";
	}
}
