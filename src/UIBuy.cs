/*
 * Fades a chapter panel in on enable and out on close, changing the CanvasGroup alpha by 1.5 per
 * second, so each fade takes about two-thirds of a second. ChapterButton only acts when the panel
 * is fully shown. It forwards the change to UIMenu, updates the next button, and then either
 * refreshes the copied title and stars or, below chapter 3, fades the panel out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using Assets.SimpleLocalization;

public class UIBuy : MonoBehaviour {
	
	public string state = "hidden";
	private float alpha = 0f;
	public Text tStars, tChapter;



	private CanvasGroup cg;

	public GameObject preChButton, nextChButton;


	// Use this for initialization
	void Start () {
		// OnEnable runs before Start on first activation, and Update needs cg only after Start has
		// set it.
		cg = gameObject.GetComponent<CanvasGroup>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (state == "showing") {
			alpha += Time.deltaTime*1.5f;
			if (alpha >= 1){
				state = "shown";
				
			}
			cg.alpha = alpha;	
		} else if (state == "hidding") {
			alpha -= Time.deltaTime*1.5f;
			if (alpha <= 0){
				alpha = 0f;
				gameObject.SetActive(false);
				
			}
			cg.alpha = alpha;	
		}
	}

	void OnEnable(){
		state = "showing";
		alpha = 0;
		PrepareStrings();
	}



	public void ChapterButton(int direction){
		if (state != "shown")
			return;

		Master.UIMENU.GetComponent<UIMenu>().ChapterButton(direction);
		// Going back always restores the next button. Going forward hides it once the current
		// chapter is 5 or higher.
		if (direction < 0){
			nextChButton.SetActive(true);
			preChButton.GetComponent<Animation>().Play("buttonClick");
		}
		else if (Master.currentChapter >= 5){
			nextChButton.SetActive(false);
		}
		else{
			nextChButton.GetComponent<Animation>().Play("buttonClick");
		}

		// Chapters 1 and 2 close the panel. From chapter 3 up, the panel stays open and shows the
		// new chapter's strings.
		if (Master.currentChapter < 3){
			state = "hidding";
		}
		else{

			PrepareStrings();
		}
	}

	private void PrepareStrings(){
		// The chapter's title and stars, as the menu shows them.
		UIMenu menu = Master.UIMENU.GetComponent<UIMenu>();
		tChapter.text = menu.chapterText.text;
		tStars.text = menu.txtStars.text;
	}


}
