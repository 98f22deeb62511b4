using System;
using System.Linq;
using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene and prefab files would hold: the build list, built in code from the game's
/// components with the fields that they read set.
/// </summary>
public partial class Host
{
	static readonly string[] AchievementKeys =
	{
		"aCh1", "aCh2", "aCh3", "aCh4", "aCh5", "aEnd", "aNinja", "aMusician", "aBeginner",
		"aAdvanced", "aExpert", "aPerfectionist", "aPersistent", "aFast", "aInnocent",
	};

	static readonly string[] Languages = { "English", "Chinese" };

	void RegisterScenes()
	{
		Engine.AddScene("start", BuildStart);
		Engine.AddScene("ui", BuildSplash);
		for (int level = 1; level <= 75; level++)
		{
			int n = level;
			Engine.AddScene("lv" + n, () => BuildLevel(n));
		}
		Engine.AddScene("lv76", BuildLastLevel);
		Engine.AddScene("lvRate", BuildRate);

		Engine.AddAsset("Prefabs/TransitionMenuLevel", Engine.MakeAsset(() =>
		{
			GameObject go = Make("TransitionMenuLevel");
			UITransition t = go.AddComponent<UITransition>();
			t.upIm = Rect("transUp", go.transform, 0, 1200);
			t.leftIm = Rect("transLeft", go.transform, -1000, 0);
			t.rightIm = Rect("transRight", go.transform, 1000, 0);
			t.speedUp = new Vector3(0, 1700, 0);
			t.speedSide = new Vector3(1400, 0, 0);
			return go;
		}));
		Engine.AddAsset("Prefabs/TransitionLevelLevel", Engine.MakeAsset(() =>
		{
			GameObject go = Make("TransitionLevelLevel");
			UITransitionLvLv t = go.AddComponent<UITransitionLvLv>();
			t.leftIm = Rect("transLeft", go.transform, -1000, 0);
			t.rightIm = Rect("transRight", go.transform, 1000, 0);
			t.speedSide = new Vector3(-1600, 0, 0);
			return go;
		}));
		Engine.AddAsset("Prefabs/TransitionLevelMenu", Engine.MakeAsset(() =>
		{
			GameObject go = Make("TransitionLevelMenu");
			UITransitionLvMenu t = go.AddComponent<UITransitionLvMenu>();
			t.upIm = Rect("transUp", go.transform, 0, 0);
			t.leftIm = Rect("transLeft", go.transform, -1000, 0);
			t.rightIm = Rect("transRight", go.transform, 1000, 0);
			t.speedUp = new Vector3(0, 1700, 0);
			t.speedSide = new Vector3(1400, 0, 0);
			return go;
		}));
		Engine.AddAsset("Prefabs/PlayerExplosion", Engine.MakeAsset(() =>
		{
			GameObject go = Make("PlayerExplosion");
			go.AddComponent<ParticleSystem>();
			go.AddComponent<ParticlesColor>().isExplosion = true;
			go.AddComponent<PlayerExplosion>();
			return go;
		}));
		Engine.AddAsset("AppStoreSettings", Engine.MakeAsset(() => new AppStoresSupport.AppStoreSettings { name = "AppStoreSettings", appId = "local" }));
	}

	void BuildStart()
	{
		Camera(0, 0);

		GameObject masterGO = Make("Master");
		masterGO.AddComponent<AudioSource>();
		Master master = masterGO.AddComponent<Master>();
		Themer themer = masterGO.AddComponent<Themer>();
		MaterialPainter painter = masterGO.AddComponent<MaterialPainter>();
		AutoTranslate translate = masterGO.AddComponent<AutoTranslate>();
		ProductManager products = masterGO.AddComponent<ProductManager>();
		masterGO.AddComponent<IapService>();
		Transform root = masterGO.transform;

		themer.wall = new Material { name = "wall" };
		themer.contrast = new Material { name = "contrast" };
		themer.wallDark = new Material { name = "wallDark" };
		themer.wallDark2 = new Material { name = "wallDark2" };
		themer.contrastInverted = new Material { name = "contrastInverted" };
		themer.background = new Material { name = "background" };
		themer.UIDark = new Material { name = "UIDark" };
		themer.duration = 1f;
		painter.targetMaterial = new Material { name = "painted" };
		painter.targetMaterial2 = new Material { name = "paintedInverted" };
		master.bounceAudioPiano = Enumerable.Range(0, 8).Select(i => new AudioClip { name = "piano" + i }).ToArray();
		master.bounceAudioGuitar = Enumerable.Range(0, 8).Select(i => new AudioClip { name = "guitar" + i }).ToArray();
		master.audioImOn = new Sprite { name = "audioOn" };
		master.audioImOff = new Sprite { name = "audioOff" };

		// The menu, with 15 level buttons.
		GameObject menu = Make("UIMENU", root, false);
		UIMenu uiMenu = menu.AddComponent<UIMenu>();
		uiMenu.alphaLocked = 0.3f;
		uiMenu.alphaUnlocked = 1f;
		uiMenu.textArray = new Text[15];
		for (int i = 0; i < 15; i++)
		{
			int n = i + 1;
			GameObject button = Button("level" + n, menu.transform, () => master.OpenLevel(n));
			MenuButton menuButton = button.AddComponent<MenuButton>();
			menuButton.lv = n;
			menuButton.s1 = Image("star1", button.transform).gameObject;
			menuButton.s2 = Image("star2", button.transform).gameObject;
			menuButton.s3 = Image("star3", button.transform).gameObject;
			uiMenu.textArray[i] = Label("level" + n + "Text", button.transform);
		}
		uiMenu.chapterText = Label("chapterText", menu.transform);
		uiMenu.txtStars = Label("txtStars", menu.transform);
		uiMenu.nexChButton = master.nexChButton = Button("nextChapter", menu.transform, () => uiMenu.ChapterButton(1));
		uiMenu.preChButton = master.preChButton = Button("prevChapter", menu.transform, () => uiMenu.ChapterButton(-1));
		master.achButton = Button("achievements", menu.transform, master.AchievementsButton);
		Label("achievementsLabel", master.achButton.transform, "Menu.Achievements");
		master.soundButton = Button("sound", menu.transform, () => master.SetAudio());
		master.audioButton = master.soundButton.GetComponent<Image>();
		// A language button also redraws the menu, whose texts are set from code.
		foreach (string language in Languages)
			Button(language, menu.transform, () => { translate.SetLocalization(language); uiMenu.UpdateButtons(); });

		// The game panel: moves or time left; the menu button starts here.
		GameObject game = Make("UIGAME", root, false);
		UIGame uiGame = game.AddComponent<UIGame>();
		uiGame.tScore = Label("tScore", game.transform);
		master.menuButton = Button("menu", game.transform, master.MenuButton);

		// The end screen.
		GameObject end = Make("UIEND", root, false);
		end.AddComponent<CanvasGroup>();
		UIEnd uiEnd = end.AddComponent<UIEnd>();
		uiEnd.endStar1 = Image("endStar1", end.transform).gameObject;
		uiEnd.endStar2 = Image("endStar2", end.transform).gameObject;
		uiEnd.endStar3 = Image("endStar3", end.transform).gameObject;
		uiEnd.scaleSpeed = new Vector3(10, 10, 0);
		uiEnd.maxScale = 1f;
		uiEnd.speedShow = 4f;
		uiEnd.resultEndText = Label("resultEndText", end.transform);
		master.tLevelEnd = Label("tLevelEnd", end.transform);
		master.nextLevBUtton = Button("next", end.transform, master.PlayNextLevel);
		master.preLevButton = uiEnd.preArrow = Button("previous", end.transform, master.PlayPreLevel);
		Button("restart", end.transform, master.RestartLevel);

		// The achievements gallery and its pop-up.
		GameObject ach = Make("UIACH", root, false);
		UIAch uiAch = ach.AddComponent<UIAch>();
		uiAch.maxYPos = 0;
		uiAch.minYPos = -400;
		uiAch.showSpeed = new Vector3(0, 1600, 0);
		uiAch.hideSpeed = new Vector3(0, -1600, 0);
		uiAch.alphaLocked = 0.3f;
		uiAch.alphaUnlocked = 1f;
		uiAch.defaultMaterial = new Material { name = "locked" };
		uiAch.numText = Label("achCount", ach.transform);
		uiAch.imagesList = AchievementKeys.Select(key =>
		{
			Image frame = Image(key + "Frame", ach.transform);
			GameObject image = Button(key, frame.transform, () => uiAch.PrepareAchievement(key));
			return image.GetComponent<Image>();
		}).ToArray();
		uiAch.rt = Rect("achPopup", ach.transform, 0, -400);
		uiAch.nameText = Label("achName", uiAch.rt);
		uiAch.descText = Label("achDesc", uiAch.rt);
		uiAch.achievementImage = Image("achImage", uiAch.rt);

		// The unlock notice.
		GameObject unlocker = Make("UIACHUNLOCKER", root, false);
		UIAchUnlocker uiUnlocker = unlocker.AddComponent<UIAchUnlocker>();
		uiUnlocker.rt = Rect("unlockPopup", unlocker.transform, 0, -300);
		uiUnlocker.maxYPos = 0;
		uiUnlocker.minYPos = -300;
		uiUnlocker.showSpeed = new Vector3(0, 1200, 0);
		uiUnlocker.hideSpeed = new Vector3(0, -1200, 0);
		uiUnlocker.nameText = Label("unlockName", uiUnlocker.rt);
		uiUnlocker.im = Image("unlockImage", uiUnlocker.rt);

		// The buy panel over chapters 3 to 5.
		GameObject buy = Make("UIBUY", root, false);
		buy.AddComponent<CanvasGroup>();
		UIBuy uiBuy = buy.AddComponent<UIBuy>();
		Label("buyTitle", buy.transform, "Buy.Title");
		uiBuy.tChapter = Label("buyChapter", buy.transform);
		uiBuy.tStars = Label("buyStars", buy.transform);
		products.txtPremiumPrice = Label("premiumPrice", buy.transform);
		string premium = products.PRODUCT_CATALOG_NON_CONSUMABLE_IDS[0];
		Button("buy", buy.transform, () => products.BtnPurchaseProduct(premium));
		Button("restore", buy.transform, () => products.BtnRestoreProduct(premium));
		uiBuy.nextChButton = Button("buyNext", buy.transform, () => uiBuy.ChapterButton(1));
		uiBuy.preChButton = Button("buyPrev", buy.transform, () => uiBuy.ChapterButton(-1));

		// The exit prompt.
		GameObject exit = Make("AskToExit", root, false);
		UIAskExit askExit = exit.AddComponent<UIAskExit>();
		askExit.rt = Rect("exitPopup", exit.transform, 0, -300);
		askExit.maxYPos = 0;
		askExit.minYPos = -300;
		askExit.showSpeed = new Vector3(0, 1200, 0);
		askExit.hideSpeed = new Vector3(0, -1200, 0);
		Label("exitQuestion", askExit.rt, "Menu.Exit");
		Button("exitYes", askExit.rt, askExit.Yes);
		Button("exitNo", askExit.rt, askExit.No);

		master.UIMENU0 = menu;
		master.UIGAME0 = game;
		master.UIEND0 = end;
		master.UIACH0 = ach;
		master.UIACHUNLOCKER0 = unlocker;
		master.UIBUY0 = buy;
		master.AskToExit = exit;
		uiMenu.UIGAME = game;
		uiMenu.UIEND = end;

		GameObject keysPrefab = Engine.MakeAsset(() =>
		{
			GameObject go = Make("SecureKeysManager");
			go.AddComponent<SecureKeysManager>().keys = new[] { "k7Qm2", "Xv9pL", "t3RwZ" };
			return go;
		});
		Make("KeepPrefabForAllLevels").AddComponent<KeepPrefabForAllLevels>().SecureKeysManager = keysPrefab.transform;
	}

	void BuildSplash()
	{
		Camera(0, 0);
		GameObject splash = Make("StartScreen");
		splash.AddComponent<CanvasGroup>();
		StartScreen start = splash.AddComponent<StartScreen>();
		GameObject gpg = Make("UIGPG", splash.transform);
		UIGPG prompt = gpg.AddComponent<UIGPG>();
		Label("gpgQuestion", gpg.transform, "Menu.Sync");
		Button("gpgYes", gpg.transform, prompt.YesGPG);
		Button("gpgNo", gpg.transform, prompt.NoGPG);
		start.UIGPG = gpg;
	}

	/// <summary>
	/// One plain layout for every level: the ball at (0, 0) with 3 moves, an open exit at (6, 0),
	/// a killer below and a wall above; every fifth level is timed.
	/// </summary>
	void BuildLevel(int level)
	{
		GameObject cam = Camera(0, 0);
		CameraTranslator follow = cam.AddComponent<CameraTranslator>();
		follow.allowX = follow.allowY = true;
		follow.minXPos = follow.minYPos = -20;
		follow.maxXPos = follow.maxYPos = 20;
		follow.minMovement = 0.1f;

		GameObject ball = Make("Ball");
		ball.tag = "Player";
		Player player = ball.AddComponent<Player>();
		player.maxTouches = 3;
		player.star3Touches = 1;
		player.star2Touches = 2;
		player.timeLevel = level % 5 == 0;
		player.timeLeft = 10;
		ball.AddComponent<Rigidbody2D>().gravityScale = 0;
		ball.AddComponent<CircleCollider2D>();

		GameObject exitGO = Make("Exit");
		exitGO.tag = "exit";
		exitGO.transform.position = new Vector3(6, 0, 0);
		exitGO.AddComponent<BoxCollider2D>().isTrigger = true;
		Exit exit = exitGO.AddComponent<Exit>();
		exit.particlesNormal = Particles("exitParticles", exitGO.transform, true);
		exit.particlesComplete = Particles("exitComplete", exitGO.transform, false);
		exit.exitForce = Make("ExitForce", exitGO.transform);
		exit.exitForce.AddComponent<ExitForce>().force = 20;
		CircleCollider2D pull = exit.exitForce.AddComponent<CircleCollider2D>();
		pull.isTrigger = true;
		pull.radius = 2;

		GameObject killer = Make("Killer");
		killer.tag = "killer";
		killer.transform.position = new Vector3(0, -4, 0);
		killer.AddComponent<BoxCollider2D>().size = new Vector2(30, 1);
		killer.GetComponent<BoxCollider2D>().isTrigger = true;
		killer.AddComponent<killer>();

		GameObject wall = Make("Wall");
		wall.tag = "wall";
		wall.transform.position = new Vector3(0, 4, 0);
		wall.AddComponent<BoxCollider2D>().size = new Vector2(30, 1);
		wall.GetComponent<BoxCollider2D>().isTrigger = true;
	}

	void BuildLastLevel()
	{
		Camera(0, 0);
		LastLevel last = Make("LastLevel").AddComponent<LastLevel>();
		Label("lastText", last.transform, "Menu.Thanks");
		Button("lastRate", last.transform, last.YesRate);
		Button("lastMenu", last.transform, last.Menu);
	}

	void BuildRate()
	{
		Camera(0, 0);
		RateLevel rate = Make("RateLevel").AddComponent<RateLevel>();
		Label("rateText", rate.transform, "Menu.Rate");
		Button("rateYes", rate.transform, rate.YesRate);
		Button("rateNo", rate.transform, rate.NoRate);
		Button("rateMenu", rate.transform, rate.Menu);
	}

	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	static GameObject Camera(float x, float y)
	{
		GameObject cam = Make("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(x, y, -10);
		cam.AddComponent<Camera>();
		return cam;
	}

	static RectTransform Rect(string name, Transform parent, float x, float y)
	{
		GameObject go = Make(name, parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return (RectTransform)go.transform;
	}

	static Image Image(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<Image>();
	}

	/// <summary>A text; with a key, a LocalizedText keeps it in the current language.</summary>
	static Text Label(string name, Transform parent, string key = null)
	{
		GameObject go = Make(name, parent);
		Text text = go.AddComponent<Text>();
		if (key != null) go.AddComponent<LocalizedText>().LocalizationKey = key;
		return text;
	}

	static GameObject Particles(string name, Transform parent, bool active)
	{
		GameObject go = Make(name, parent, active);
		go.AddComponent<ParticleSystem>();
		go.AddComponent<ParticlesColor>();
		return go;
	}

	/// <summary>A button: pressable by name while its object is active in hierarchy.</summary>
	GameObject Button(string name, Transform parent, Action press)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Image>();
		go.AddComponent<Animation>();
		buttons.Add((name, go, press));
		return go;
	}
}
