/*
 * Drives an achievements panel. It tints a grid of icons and swaps their sprites from stored
 * progress, and it shows an unlocked count. A detail pop-up (rt) slides between minYPos and
 * maxYPos. PrepareAchievement fills the pop-up and starts it rising. Update moves it by frame time
 * through hidden, showing, shown and hidding, and a four-second HideTimer sends it back down. A
 * request made while the pop-up is not hidden is kept in nextToShow, the pop-up is lowered, and
 * Update opens the stored request once the pop-up reaches minYPos.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.SimpleLocalization;

public class UIAch : MonoBehaviour {
	/// <summary>
	/// Holds "hidden", "showing", "shown" or "hidding", and Update compares these exact spellings.
	/// </summary>
	private string state;
	public float maxYPos, minYPos, alphaLocked, alphaUnlocked;
	public Vector3 hideSpeed, showSpeed;
	public RectTransform rt;
	/// <summary>
	/// Achievement waiting for the pop-up to finish hiding. "None" means nothing waits.
	/// </summary>
	private string nextToShow;
	/// <summary>
	/// Name last loaded into the pop-up. Start sets it to "None", but OnEnable leaves it unchanged.
	/// </summary>
	private string currentShowing;
	public Text nameText, descText, numText;
	public Image achievementImage;
	/// <summary>
	/// Each entry's GameObject name is both its progress key and its sprite name under
	/// Textures/Ach. Its parent must carry an Image, whose alpha marks locked or unlocked.
	/// </summary>
	public Image[] imagesList;
	public Material defaultMaterial;
	// Use this for initialization
	void Start () {
		state = "hidden";
		nextToShow = "None";
		currentShowing = "None";
		UpdateImages();
	}

	void OnDisable(){
		// Frees Resources-loaded sprites that nothing references any more.
		Resources.UnloadUnusedAssets();
	}

	void UpdateImages(){
		Sprite Lock = Resources.Load<Sprite> ("Textures/Ach/aLocked");
		int counter = 0;
		for(int i = 0; i <  imagesList.Length; i++)
		{	Image parent = imagesList[i].transform.parent.GetComponent<Image>();
			Image achImage = imagesList[i];
			Color colorImage = parent.color;
			// A stored value of 1000 or more counts as unlocked. For example, 999 still shows the
			// lock sprite with the default material.
			if ( PlayerPrefsElite.GetInt(achImage.gameObject.name) < 1000)
			{
				colorImage.a = alphaLocked; 
				achImage.sprite = Lock ;
                achImage.material = defaultMaterial;
			}	
			else
			{
                colorImage.a = alphaUnlocked;
                achImage.material = null;
                achImage.sprite = Resources.Load<Sprite>("Textures/Ach/" + achImage.gameObject.name);
                counter += 1;
			}
			parent.color = colorImage;
			// This is rewritten on every pass, so after the loop it reads, for example, "3/15" for
			// three unlocked out of fifteen entries. With an empty list the text is left
			// untouched.
			numText.text = counter.ToString() + "/" + imagesList.Length.ToString();
		}
	}

	// Update is called once per frame
	void Update () {
		if (state == "showing") {
			rt.localPosition += Time.deltaTime * showSpeed;
			if (rt.localPosition.y >= maxYPos) {
				state = "shown";
				// Snaps to exactly maxYPos, because one frame's step can overshoot.
				rt.localPosition = new Vector3(0,maxYPos,0);
				// The pop-up stays up for four seconds, and then HideTimer starts it down.
				Invoke("HideTimer",4f);
			}
		} else if (state == "hidding") {
			rt.localPosition += Time.deltaTime * hideSpeed;
			if (rt.localPosition.y <= minYPos) {
				state = "hidden";
				// A request that arrived mid-animation opens now, while the state is hidden.
				// PrepareAchievement then clears nextToShow.
				if (nextToShow != "None")
					PrepareAchievement(nextToShow);
				rt.localPosition = new Vector3(0,minYPos,0);
			}
		}
	}

	public void OnEnable(){
		// Re-enabling puts the pop-up back down and drops any waiting request. The icons are then
		// refreshed in case progress changed while the panel was disabled.
		rt.localPosition = new Vector3(0,minYPos,0);
		state = "hidden";
		nextToShow = "None";
		UpdateImages();
	}

	public void HideTimer(){
		state = "hidding";
	}
	public void PrepareAchievement(string which){
		// Stops an earlier hide timer so it cannot lower a pop-up that is being shown again.
		CancelInvoke("HideTimer");
		// The same achievement again slides the pop-up (back) up, without reloading its text; the
		// hide timer starts again once it is shown.
		if (which == currentShowing){ 
			state = "showing";
			return;
		}
		if (state == "hidden") {
			state = "showing";
			nextToShow = "None";
			currentShowing = which;


			// Maps the name to its localisation keys. aFast uses the Lightning keys, and an
			// unlisted name keeps the previous texts.
			switch (which) {
			case "aCh1":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter1", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADChapter1", string.Empty);
				break;
			case "aCh2":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter2", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADChapter2", string.Empty);
				break;
			case "aCh3":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter3", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADChapter3", string.Empty);
				break;
			case "aCh4":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter4", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADChapter4", string.Empty);
				break;
			case "aCh5":
				nameText.text = AutoTranslate.GetString("Achievements.ANChapter5", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADChapter5", string.Empty);
				break;
			case "aEnd":
				nameText.text = AutoTranslate.GetString("Achievements.ANEnd", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADEnd", string.Empty);
				break;
			case "aNinja":
				nameText.text = AutoTranslate.GetString("Achievements.ANNinja", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADNinja", string.Empty);
				break;
			case "aMusician":
				nameText.text = AutoTranslate.GetString("Achievements.ANMusician", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADMusician", string.Empty);
				break;
			case "aBeginner":
				nameText.text = AutoTranslate.GetString("Achievements.ANBeginner", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADBeginner", string.Empty);
				break;
			case "aAdvanced":
				nameText.text = AutoTranslate.GetString("Achievements.ANAdvanced", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADAdvanced", string.Empty);
				break;
			case "aExpert":
				nameText.text = AutoTranslate.GetString("Achievements.ANExpert", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADExpert", string.Empty);
				break;
			case "aPerfectionist":
				nameText.text = AutoTranslate.GetString("Achievements.ANPerfectionist", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADPerfectionist", string.Empty);
				break;
			case "aPersistent":
				nameText.text = AutoTranslate.GetString("Achievements.ANPersistent", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADPersistent", string.Empty);
				break;
			case "aFast":
					nameText.text = AutoTranslate.GetString("Achievements.ANLightning", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADLightning", string.Empty);
				break;
			case "aInnocent":
				nameText.text = AutoTranslate.GetString("Achievements.ANInnocent", string.Empty);
				descText.text =  AutoTranslate.GetString("Achievements.ADInnocent", string.Empty);
				break;
			}
				

			// A locked achievement keeps its name but shows the locked description, the lock
			// sprite and the default material.
			if(PlayerPrefs.GetInt(which) < 1000)
			{
				descText.text = AutoTranslate.GetString("Achievements.ADLocked", string.Empty);
				achievementImage.sprite = Resources.Load<Sprite>("Textures/Ach/aLocked");
                achievementImage.material = defaultMaterial;
			}
				
			else{
				achievementImage.sprite = Resources.Load<Sprite>("Textures/Ach/"+which);
                achievementImage.material = null;
			}
				

		} else {
			// Busy: the request is stored, and the pop-up is sent down so that Update calls back
			// here at minYPos. A second call before then replaces the stored name.
			nextToShow = which;
			state = "hidding";
		}
	}

	public void ShowAchievements(){
		
	}
	public void ToggleLogin(){

	}
}
