/*
 * Central controller that survives scene loads. It prepares saved progress, exposes the UI panels
 * through static fields, and moves between menu, achievements, level and end screens by a string
 * state. While the state is "transition", most buttons are ignored until the delayed call or scene
 * that follows. It also plays bounce and UI sounds and a looping note sequence from one clip
 * array. The Achievement class at the end holds one achievement's keys, flags, sprite and order.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.SimpleLocalization;


public class Master : MonoBehaviour
{
	public static GameObject MasterGO;
	public GameObject UIEND0;
	public GameObject UIGAME0;
	public GameObject UIMENU0;
	public GameObject UIACH0;
	public GameObject UIACHUNLOCKER0;
	public GameObject UIBUY0;
	public static GameObject UIEND;
	public static GameObject UIMENU;
	public static GameObject UIGAME;
	public static GameObject UIACH;
	public static GameObject UIACHUNLOCKER;
	public static GameObject UIBUY;
	public GameObject menuButton;
	public GameObject nexChButton;
	public GameObject preChButton;
	public GameObject nextLevBUtton;
	public GameObject preLevButton;
	public GameObject soundButton;
	public GameObject rateButton;
	public GameObject achButton;
	public static int currentLevel;
	public Text tLevelEnd;
	private AudioClip[] bounceAudio;
	public AudioClip[] bounceAudioPiano;
	public AudioClip[] bounceAudioGuitar;
	private AudioSource audio;
	private bool audioOff;
	public Sprite audioImOff;
	public Sprite audioImOn;
	public Image audioButton;
	private bool deadSound;
	public static int currentChapter;
	private int lastBouncePlayed;
	private int[] musicSorting;
	private int[] musicSorting1;
	private int[] musicSorting2;
	private int counter;
	public GameObject AskToExit;
	private bool recentAudio;
	private int whoIsPlaying = 1;
	private int repeatTimes = 1;

	public static string state = "startScene";
	public static float musicDuration = 1f;
	public static int LASTLEVEL = 75;

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// A save with no reached level starts at level 1 with "ptll" at 0.
		if(PlayerPrefsElite.GetInt("lv") <= 0)
		{
			PlayerPrefsElite.SetInt("lv", 1);
			PlayerPrefsElite.SetInt("ptll", 0);
		}

		if(!PlayerPrefsElite.VerifyInt("ptll"))
		{
			PlayerPrefsElite.SetInt("ptll", 0);
		}

		// A star total that fails verification is rebuilt from levels 1 to reached minus one, and
		// any unverifiable level entry is reset to 0; with lv 4, it sums lv1, lv2 and lv3.
		if(!PlayerPrefsElite.VerifyInt("strs"))
		{
			int totalStars = 0;
			int reachedLevel = PlayerPrefsElite.GetInt("lv");
			for(int i = 1; i < reachedLevel; i++)
			{
				string levelKey = "lv" + i.ToString();
				if(!PlayerPrefsElite.VerifyInt(levelKey))
				{
					PlayerPrefsElite.SetInt(levelKey, 0);
				}
				else
				{
					totalStars += PlayerPrefsElite.GetInt(levelKey);
				}
			}
			PlayerPrefsElite.SetInt("strs", totalStars);
		}

		// Fifteen levels per chapter, capped at 5: lv 16 gives chapter 2, and lv 76 gives 6, which
		// is clamped to 5.
		currentChapter = (PlayerPrefsElite.GetInt("lv") - 1) / 15 + 1;
		if(currentChapter > 5)
		{
			currentChapter = 5;
		}

		deadSound = true;
		audioOff = PlayerPrefsElite.GetInt("audio") != 0;
		audio = GetComponent<AudioSource>();

		UIEND = UIEND0;
		UIACHUNLOCKER = UIACHUNLOCKER0;
		UIGAME = UIGAME0;
		UIMENU = UIMENU0;
		UIACH = UIACH0;

		// When "ptll" is set, the buy panel is destroyed and UIBUY stays unassigned.
		if(PlayerPrefsElite.GetInt("ptll") > 0)
		{
			Destroy(UIBUY0);
		}
		else
		{
			UIBUY = UIBUY0;
		}

		MasterGO = gameObject;
		bounceAudio = bounceAudioPiano;
		musicSorting1 = new int[] { 5, 3, 4, 3 };
		musicSorting2 = new int[] { 6, 3, 4 };
		musicSorting = musicSorting1;
		counter = -1;
		// With modify false, SetAudio flips audioOff twice, so the saved setting is only applied;
		// if sound is on, music starts after one second.
		SetAudio(false);
		Application.LoadLevel("ui");
	}

	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			switch(state)
			{
				case "menu":
					AskToExit.SetActive(true);
					break;
				case "ach":
					MenuButton();
					break;
				case "playing":
				case "levelCompleted":
					MenuButton();
					break;
			}
		}
	}

	void DesactivaRecentAudio()
	{
		recentAudio = false;
	}

	public void BounceSound(float percentage)
	{
		if(audioOff || recentAudio)
		{
			return;
		}

		// Integer Random.Range excludes its maximum, so the first pick skips the last two clips
		// and rerolls skip the last one. A reroll landing on 0 is forced back half the time, which
		// makes the loop roll again and clip 0 less likely.
		int clip = Random.Range(0, bounceAudio.Length - 2);
		while(clip == lastBouncePlayed)
		{
			clip = Random.Range(0, bounceAudio.Length - 1);
			if(clip == 0 && Random.Range(0, 2) == 1)
			{
				clip = lastBouncePlayed;
			}
		}

		Invoke("DesactivaRecentAudio", 0.2f);
		recentAudio = true;
		lastBouncePlayed = clip;
		audio.PlayOneShot(bounceAudio[clip]);
	}

	public void ResetDeadSound()
	{
		deadSound = true;
	}

	/// <summary>
	/// Each call plays one note and schedules the next. counter starts at -1, and repeatTimes is
	/// always below 1 at a wrap, so the sequences alternate: 5,3,4,3, then 6,3,4, then back again.
	/// </summary>
	void PlayMusic()
	{
		CancelInvoke("PlayMusic");
		if(audioOff)
		{
			return;
		}

		counter++;
		if(counter >= musicSorting.Length)
		{
			counter = 0;
			if(repeatTimes <= 0)
			{
				repeatTimes = 1;
				if(whoIsPlaying == 1)
				{
					whoIsPlaying = 2;
					musicSorting = musicSorting2;
				}
				else
				{
					whoIsPlaying = 1;
					musicSorting = musicSorting1;
				}
			}
		}

		repeatTimes--;
		audio.PlayOneShot(bounceAudio[musicSorting[counter]]);
		Invoke("PlayMusic", musicDuration);
	}

	void StopMusic()
	{
		CancelInvoke("PlayMusic");
	}

	public void UISound(string whoString)
	{
		if(audioOff)
		{
			return;
		}

		// Names not listed here, such as "dead", keep clip 0.
		int clip = 0;
		switch(whoString)
		{
			case "end":
				clip = 7;
				break;
			case "menu":
				clip = 4;
				break;
			case "nextCh":
				clip = 5;
				break;
			case "preCh":
				clip = 6;
				break;
			case "play":
				clip = 2;
				break;
			case "s1":
				clip = 0;
				break;
			case "s2":
				clip = 1;
				break;
			case "s3":
				clip = 2;
				break;
		}

		int clipCount = bounceAudio.Length;
		// Steps away from a repeated clip: with 8 clips, a repeated 7 becomes 5, a repeated 0
		// becomes 1, and others move one up or down at random.
		if(clip == lastBouncePlayed)
		{
			if(clip >= clipCount - 2)
			{
				clip = clipCount - 3;
			}
			else if(clip == 0)
			{
				clip++;
			}
			else if(Random.Range(0, 2) == 1)
			{
				clip--;
			}
			else
			{
				clip++;
			}
		}

		lastBouncePlayed = clip;
		audio.PlayOneShot(bounceAudio[clip]);
	}

	public void AchievementsButton()
	{
		if(state == "transition")
		{
			return;
		}

		Invoke("AchievementsButtonDelayed", 0.3f);
		state = "transition";
		achButton.GetComponent<Animation>().Play("buttonClick");
	}

	void AchievementsButtonDelayed()
	{
		menuButton.transform.parent = UIACH.transform;
		if(UIEND.activeInHierarchy)
		{
			UIEND.SetActive(false);
			// Coming from the end screen, this loads the UI scene and restarts the music that
			// stopped when the level opened.
			Application.LoadLevel("UI");
			PlayMusic();
		}
		else
		{
			UIMENU.SetActive(false);
		}

		UIACH.SetActive(true);
		audioButton.transform.SetParent(UIACH.transform);
		state = "ach";
	}

	public void MenuButton()
	{
		CancelInvoke("RestartLevelDied");
		if(state == "transition")
		{
			return;
		}

		CancelInvoke("RestartLevel");
		menuButton.GetComponent<Animation>().Play("buttonClick");

		// From a level, the end screen, level 76 or scene 78, a transition prefab loads the UI
		// scene. From achievements, the panels swap after 0.3 seconds.
		if(UIGAME.activeInHierarchy || UIEND.activeInHierarchy || currentLevel == 76 || Application.loadedLevel == 78)
		{
			if(UIEND.activeInHierarchy)
			{
				UIMENU.GetComponent<UIMenu>().UpdateButtons();
			}

			PlayMusic();
			GameObject transition = Instantiate(Resources.Load("Prefabs/TransitionLevelMenu")) as GameObject;
			transition.GetComponent<UITransitionLvMenu>().Transition("UI");
		}
		else if(UIACH.activeInHierarchy)
		{
			state = "transition";
			Invoke("MenuButtonDelayed", 0.3f);
		}
	}

	void MenuButtonDelayed()
	{
		audioButton.transform.SetParent(UIMENU.transform);
		UIACH.SetActive(false);
		UIMENU.SetActive(true);
		state = "menu";
	}

	/// <summary>
	/// Button restart: unlike RestartLevelDied, this zeroes the death count and reattaches the menu
	/// button to the game panel.
	/// </summary>
	public void RestartLevel()
	{
		CancelInvoke("RestartLevelDied");
		if(state == "transition")
		{
			return;
		}

		if(UIGame.player)
		{
			UISound("dead");
		}

		menuButton.transform.parent = UIGAME.transform;
		UIEND.SetActive(false);
		UIGAME.SetActive(true);
		UIGame.diedTimes = 0;
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Death restart keeps UIGame.diedTimes, so deaths add up across reloads.
	/// </summary>
	public void RestartLevelDied()
	{
		CancelInvoke("RestartLevelDied");
		if(state == "transition")
		{
			return;
		}

		if(UIGame.player)
		{
			UISound("dead");
		}

		UIEND.SetActive(false);
		UIGAME.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
	}

	public void RestartLevelWithDelay()
	{
		// Cancelling first means repeated deaths leave only one pending restart.
		CancelInvoke("RestartLevelDied");
		if(state == "transition")
		{
			return;
		}

		Invoke("RestartLevelDied", 0.5f);
	}

	public void OpenLevel(int level)
	{
		if(state == "transition")
		{
			return;
		}

		// level is 1 to 15 within the chapter. The absolute level may not exceed lv+1; in chapter
		// 2, button 3 is level 18 and needs lv 17 or more.
		int extraLevel = 0;
		if(PlayerPrefsElite.GetInt("lv") > 4)
		{
			extraLevel = 1;
		}

		if(level > PlayerPrefsElite.GetInt("lv") + extraLevel)
		{
			return;
		}

		level += (currentChapter - 1) * 15;
		if(level > PlayerPrefsElite.GetInt("lv") + 1)
		{
			return;
		}

		StopMusic();
		PlayLevel(level);
	}

	public void PlayLevel(int level)
	{
		UIGame.diedTimes = 0;
		if(state == "transition")
		{
			return;
		}

		// Without the unlock, chapters 3 and later go back to the menu and open the buy panel;
		// level LASTLEVEL+1 is exempt.
		if(PlayerPrefsElite.GetInt("ptll") == 0 && currentChapter > 2 && level != LASTLEVEL + 1)
		{
			MenuButton();
			UIBUY.SetActive(true);
			return;
		}

		recentAudio = false;
		currentLevel = level;
		menuButton.transform.parent = UIGAME.transform;
		bounceAudio = bounceAudioPiano;

		GameObject transition;
		// Coming from the end screen, the transition is level-to-level by number; otherwise it is
		// menu-to-level by scene name, such as "lv18".
		if(UIEND.activeInHierarchy)
		{
			transition = Instantiate(Resources.Load("Prefabs/TransitionLevelLevel")) as GameObject;
			transition.GetComponent<UITransitionLvLv>().Transition(currentLevel);
		}
		else
		{
			transition = Instantiate(Resources.Load("Prefabs/TransitionMenuLevel")) as GameObject;
			transition.GetComponent<UITransition>().Transition("lv" + currentLevel.ToString());
		}

		state = "transition";
	}

	public void CompleteLevel(int stars)
	{
		UIEND.GetComponent<UIEnd>().PrepareAnimation(stars);
		tLevelEnd.text = AutoTranslate.GetString("Notifications.Level", currentLevel.ToString());
		menuButton.transform.parent = UIEND.transform;
		UIEND.SetActive(true);
		state = "levelCompleted";
		UIGAME.SetActive(false);
	}

	public void PlayNextLevel()
	{
		if(state == "transition")
		{
			return;
		}

		// Finishing the last level of chapters 1 to 4 advances the chapter and changes the theme
		// before loading.
		if(currentLevel == 15 || currentLevel == 30 || currentLevel == 45 || currentLevel == 60)
		{
			currentChapter++;
			GetComponent<Themer>().ChangeTheme();
		}

		PlayLevel(currentLevel + 1);
	}

	public void PlayPreLevel()
	{
		if(state == "transition")
		{
			return;
		}

		PlayLevel(currentLevel - 1);
	}

	/// <summary>
	/// modify true comes from the button, which animates and toggles. The saved "audio" value is 1
	/// for off and 0 for on.
	/// </summary>
	public void SetAudio(bool modify = true)
	{
		if(!modify)
		{
			audioOff = !audioOff;
		}
		else
		{
			audioButton.gameObject.GetComponent<Animation>().Play("buttonClick");
		}

		audioOff = !audioOff;
		if(audioOff)
		{
			StopMusic();
			audioButton.sprite = audioImOff;
			PlayerPrefsElite.SetInt("audio", 1);
		}
		else
		{
			Invoke("PlayMusic", 1f);
			audioButton.sprite = audioImOn;
			PlayerPrefsElite.SetInt("audio", 0);
		}
	}

	public void RateGame()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}
}


/// <summary>
/// Serializable so lists can be edited in the inspector. titleId and descriptionId are translation
/// keys, read with an empty default, and order is the value matched by GetAchievementByOrder.
/// </summary>
[System.Serializable]
public class Achievement
{
    public string achievementId;
    public string titleId;
    public string descriptionId;
    public bool unlocked;
    public bool reported;
    public Sprite image;
    public int order;

    public Achievement(string achievementId, string titleId, string descriptionId,int order, Sprite image, bool unlocked = false, bool reported = false)
    {
        this.achievementId = achievementId;
        this.titleId = titleId;
        this.descriptionId = descriptionId;
        this.order = order;
        this.unlocked = unlocked;
        this.reported = reported;
        this.image = image;
    }

    public void UnlockAchievement(string achievementId)
    {
        GamingService.UnlockAchievement(achievementId);
    }

    public string GetAchievementName()
    {
        return TranslationService.GetString(titleId, string.Empty);
    }

    public string GetAchievementDescription()
    {
        return TranslationService.GetString(descriptionId, string.Empty);
    }

}
