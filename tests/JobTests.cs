/*
 * Drives the whole game through the Play base, one fact per job. Begin seeds saved preferences, Do
 * feeds press, tap, wait and key commands, and Screen returns the text dump that most assertions
 * search. OpenLevel and Finish wrap the usual level start and the tap on the exit. Other checks
 * read static state on Master, UIGame and Player, or the integers saved in PlayerPrefs. Each Begin
 * builds a new world with its own preferences file and resets the static fields, so facts share no
 * state. The waits give scene loads and animations time to finish.
 */
using System.Linq;
using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, played through the example's scenes, buttons and taps.</summary>
public class JobTests : Play
{
	[Fact]
	public void Start_SplashAndPromptThenTheMenuOfTheSavedChapter()
	{
		Begin(("lv", 17));
		string menu = Screen();
		Assert.Contains("scene: ui   state: menu", menu);
		Assert.Contains("chapterText: 第2章", menu);
		Assert.Contains("level3(open) level4(locked)", menu);

		// With only a one-second wait the new run is still on the sign-in prompt, and no level
		// buttons are in the dump yet.
		Restart(wait: 1);
		string splash = Screen();
		Assert.Contains("gpgQuestion: 登录以保存进度？", splash);
		Assert.DoesNotContain("level1", splash);
		Do("press gpgNo");
		Assert.Equal(5, Saved("GPG"));
		Assert.Contains("level1", Screen());
	}

	[Fact]
	public void BrowseChapters_ButtonsTitleStarsThemeAndBuyPanel()
	{
		Begin(("lv1", 3), ("lv", 2));
		string first = Screen();
		// With lv at 2, the first two buttons are open and level1 shows its 3 saved stars. The
		// chapter total counts against 45, which is 3 stars for each of 15 levels.
		Assert.Contains("level1(open,3*) level2(open) level3(locked)", first);
		Assert.Contains("txtStars: 3/45", first);

		Do("press English", "press nextChapter", "wait 0.5");
		string blending = Screen();
		Assert.Contains("chapterText: Chapter 2", blending);
		Assert.Contains("txtStars: 0/45", blending);
		// Half a second after the chapter changes, the title and stars have switched but the
		// camera colour is still blending. One more second brings it to the chapter 2 background.
		Assert.DoesNotContain("camera background: RGBA(2, 11, 1, 255)", blending);
		Do("wait 1");
		Assert.Contains("camera background: RGBA(2, 11, 1, 255)", Screen());

		Do("press nextChapter", "wait 1");
		string third = Screen();
		Assert.Contains("buyChapter: Chapter 3", third);
		Assert.Contains("buyStars: 0/45", third);
		Assert.Contains("premiumPrice: $1.99", third);
	}

	[Fact]
	public void OpenLevel_OnlyAnUnlockedOne()
	{
		Begin(("lv", 2));
		// level3 is locked, so pressing it leaves the ui scene loaded. level2 then loads lv2. The
		// later level1 press finds the game already playing and changes nothing, and the level
		// starts with 3 moves.
		Do("press level3", "wait 2");
		Assert.Equal("ui", Application.loadedLevelName);
		Do("press level2", "press level1", "wait 2");
		Assert.Equal("playing", Master.state);
		Assert.Equal("lv2", Application.loadedLevelName);
		Assert.Contains("tScore: 3", Screen());
	}

	[Fact]
	public void Tap_MovesTheBallUsesAMoveCameraFollowsAndWallsSound()
	{
		Begin();
		OpenLevel(1);
		Do("tap 0 3", "wait 0.5");
		Assert.Contains("tScore: 2", Screen());
		Assert.True(Ball().transform.position.y > 3);
		Assert.True(UnityEngine.Camera.main.transform.position.y > 1);
		Assert.Equal(1, Player.playedSounds);
	}

	[Fact]
	public void TimedLevel_CountdownThenTimeOutKills()
	{
		Begin(("lv", 5));
		OpenLevel(5);
		// Level 5 is timed, so its score shows an 8-second countdown instead of moves. At 7.5 s
		// the ball is alive; by 7.9 s it has died and been removed.
		Assert.Contains("tScore: 0:08", Screen());
		Do("wait 7.5");
		Assert.Equal(0, UIGame.diedTimes);
		Do("wait 0.4");
		Assert.Equal(1, UIGame.diedTimes);
		Assert.Null(Ball());
	}

	[Fact]
	public void DieAndRetry_ExplosionRestartAndPersistence()
	{
		Begin();
		OpenLevel(1);
		// Each downward tap kills within 0.3 s and leaves an explosion. By 1.0 s the ball is back
		// at the origin, and the loop repeats this twenty times in a row.
		for (int death = 1; death <= 20; death++)
		{
			Do("tap 0 -4", "wait 0.3");
			Assert.Null(Ball());
			Assert.NotNull(GameObject.Find("PlayerExplosion(Clone)"));
			Do("wait 0.7");
			Assert.Equal(Vector3.zero, Ball().transform.position);
		}
		Assert.Contains("tScore: 3", Screen());
		Assert.Equal(1000, Saved("aPersistent"));
		Assert.Contains("unlockName: 坚持不懈", Screen());
	}

	[Fact]
	public void FinishLevel_StarsSavedProgressAndEndScreen()
	{
		Begin();
		OpenLevel(1);
		Finish();
		string end = Screen();
		Assert.Contains("state: levelCompleted", end);
		// A finish with no moves spent earns 3 stars, saved under lv1. It also raises lv to 2 and
		// adds 3 to strs. In these tests an unlocked achievement always reads 1000.
		Assert.Contains("end screen stars: 3", end);
		Assert.Contains("resultEndText: 完美！", end);
		Assert.Contains("tLevelEnd: 第1关", end);
		Assert.Equal(3, Saved("lv1"));
		Assert.Equal(2, Saved("lv"));
		Assert.Equal(3, Saved("strs"));

		Do("press menu", "wait 2");
		Assert.Contains("level1(open,3*) level2(open) level3(locked)", Screen());
	}

	[Fact]
	public void EndScreen_NextPreviousRestartMenu()
	{
		Begin(("lv", 2));
		OpenLevel(2);
		Finish();
		Do("press previous", "wait 2");
		Assert.Equal("lv1", Application.loadedLevelName);
		Finish();
		Do("press restart", "wait 1");
		Assert.Equal("lv1", Application.loadedLevelName);
		Assert.Contains("tScore: 3", Screen());
		Finish();
		Do("press next", "wait 2");
		Assert.Equal("lv2", Application.loadedLevelName);
		Do("press menu", "wait 2");
		Assert.Equal("menu", Master.state);
	}

	[Fact]
	public void AchievementsGallery_CountImagesAndPopUp()
	{
		Begin(("aCh1", 1000));
		Do("press achievements", "wait 1");
		Assert.Contains("achCount: 1/15", Screen());
		Image[] images = Master.UIACH.GetComponent<UIAch>().imagesList;
		Assert.Equal("aCh1", images[0].sprite.name);
		Assert.Equal("aLocked", images[1].sprite.name);

		Do("press aCh1", "wait 1");
		Assert.Contains("achName: 第一章", Screen());
		Assert.Contains("achDesc: 完成第一章", Screen());
		Do("press aCh2", "wait 2");
		Assert.Contains("achName: 第二章", Screen());
		Assert.Contains("achDesc: 尚未解锁", Screen());
		Do("press menu", "wait 1");
		Assert.Equal("menu", Master.state);
	}

	[Fact]
	public void Sound_OffStopsTheMusicOnBringsItBack()
	{
		Begin();
		Assert.Contains("heard: sound piano", Screen());
		Do("press sound", "wait 3");
		Assert.Equal(1, Saved("audio"));
		Assert.DoesNotContain("heard", Screen());
		Do("press sound", "wait 2");
		Assert.Equal(0, Saved("audio"));
		Assert.Contains("heard: sound piano", Screen());
	}

	[Fact]
	public void Escape_ExitPromptInTheMenuBackToTheMenuElsewhere()
	{
		Begin();
		OpenLevel(1);
		Do("key Escape", "wait 2");
		Assert.Equal("menu", Master.state);
		Do("key Escape", "wait 1");
		Assert.Contains("exitQuestion: 退出游戏？", Screen());
		Do("press exitNo", "wait 1");
		Assert.DoesNotContain("exitQuestion", Screen());
		Do("key Escape", "press exitYes");
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void Premium_UnpaidThenAnApprovedPurchaseUnlocksChapter3()
	{
		Begin(("lv", 31));
		Assert.Contains("premiumPrice: $1.99", Screen());
		// Without an approved purchase the buy press fails: a failure notice shows, ptll stays 0,
		// and level1 of chapter 3 does not load.
		Do("press buy", "wait 0.5");
		Assert.Contains("unlockName: 购买未完成", Screen());
		Assert.Equal(0, Saved("ptll"));
		Do("press level1", "wait 3");
		Assert.Equal("ui", Application.loadedLevelName);

		Unlock();
		Do("wait 1");
		Assert.Equal(1, Saved("ptll"));
		Assert.Contains("unlockName: 购买成功：第3至5章已解锁", Screen());
		Assert.DoesNotContain("buyTitle", Screen());
		OpenLevel(1);
		Assert.Equal("lv31", Application.loadedLevelName);
	}

	[Fact]
	public void Rate_RatePageAfterLevel25AndLastLevel()
	{
		Begin(("lv", 26));
		// With 15 levels per chapter, level 10 of chapter 2 is lv25. Its next button leads to
		// lvRate, where rating saves rtd as 1000, opens the store page and continues to lv26.
		OpenLevel(10);
		Finish();
		Do("press next", "wait 1");
		Assert.Equal("lvRate", Application.loadedLevelName);
		Do("press rateYes", "wait 2");
		Assert.Equal(1000, Saved("rtd"));
		Assert.Contains("opened market://details?id=", Screen());
		Assert.Equal("lv26", Application.loadedLevelName);

		Begin(("lv", 75), ("rtd", 30));
		Unlock();
		OpenLevel(15);
		Finish();
		Do("press next", "wait 1");
		Assert.Contains("lastText: 你完成了所有关卡，感谢游玩！", Screen());
		Do("press lastRate", "wait 2");
		Assert.Equal(1000, Saved("rtd"));
		Assert.Equal("menu", Master.state);
	}

	[Fact]
	public void Language_LocalizedTextsFollow()
	{
		Begin();
		Assert.Contains("achievementsLabel: 成就", Screen());
		Do("press English");
		string english = Screen();
		Assert.Contains("chapterText: Chapter 1", english);
		Assert.Contains("achievementsLabel: Achievements", english);
		var ninja = new Achievement("aNinja", "Achievements.ANNinja", "Achievements.ADNinja", 7, null);
		Assert.Equal("Ninja", ninja.GetAchievementName());
		Assert.Equal("Finish 10 levels without touching a wall", ninja.GetAchievementDescription());
	}

	[Fact]
	public void SignedValues_APremiumFlagSetOutsideTheGameIsReset()
	{
		Begin(("lv", 31), ("lv1", 3));
		// Writes ptll and strs with plain PlayerPrefs between runs, skipping the signed
		// PlayerPrefsElite writes. On start the game is expected to set ptll back to 0 and strs to
		// 3, the signed stars of lv1, and to show the buy panel again.
		Restart(() => { PlayerPrefs.SetInt("ptll", 1); PlayerPrefs.SetInt("strs", 40); });
		Assert.Equal(0, Saved("ptll"));
		Assert.Equal(3, Saved("strs"));
		Assert.Contains("buyTitle", Screen());
	}
}
