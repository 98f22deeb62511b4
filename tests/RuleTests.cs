/*
 * Checks the rules the jobs rest on: star scoring and saving, achievement thresholds, move limits,
 * level and chapter bounds, notice queues, the premium gate, store outcomes, localization and
 * themes. Each fact starts through Play with its own saved values. Nudge spends one move by
 * tapping one unit to the right of the ball, wherever it is.
 */
using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Play
{
	/// <summary>A short move to the right of the ball.</summary>
	void Nudge()
	{
		// The invariant culture keeps the decimal point a dot, so the tap command parses the same
		// under any locale.
		Do("tap " + (Ball().transform.position.x + 1).ToString(System.Globalization.CultureInfo.InvariantCulture) + " 0", "wait 0.2");
	}

	[Fact]
	public void Stars_ByMovesAndByTimeSavedOnlyWhenBetter()
	{
		Begin(("lv", 6));
		OpenLevel(1);
		// Spending one move on level 1 gives 2 stars, and lv rises from 6 to 7.
		Nudge();
		Finish();
		Assert.Contains("end screen stars: 2", Screen());
		Assert.Equal(2, Saved("lv1"));
		Assert.Equal(7, Saved("lv"));

		Do("press restart", "wait 1");
		Nudge();
		Nudge();
		Finish();
		Assert.Contains("resultEndText: 完成", Screen());
		Assert.Equal(2, Saved("lv1"));
		Assert.Equal(2, Saved("strs"));

		Do("press restart", "wait 1");
		Finish();
		// A 3-star replay raises lv1 and strs by one, from 2 to 3. lv does not rise again for a
		// level already finished.
		Assert.Equal(3, Saved("lv1"));
		Assert.Equal(3, Saved("strs"));
		Assert.Equal(7, Saved("lv"));

		Do("press menu", "wait 2");
		OpenLevel(5);
		Do("wait 2");
		Finish();
		Assert.Equal(1, Saved("lv5"));
	}

	[Fact]
	public void Achievements_StarsAndChaptersAreNested()
	{
		Begin(("lv", 30), ("strs", 223));
		OpenLevel(15);
		Finish();
		Assert.Equal(2, Saved("lv30"));
		// Level 15 of chapter 2 saves 2 stars under lv30 and lifts strs from 223 to 225. That is
		// enough for all four star achievements and the chapter 1 and 2 achievements, but not for
		// chapter 3.
		Assert.Equal(225, Saved("strs"));
		foreach (string key in new[] { "aBeginner", "aAdvanced", "aExpert", "aPerfectionist", "aCh1", "aCh2" })
			Assert.Equal(1000, Saved(key));
		Assert.Equal(0, Saved("aCh3"));
		Assert.Equal(1, Saved("nts"));
	}

	[Fact]
	public void Ninja_CountsLevelsFinishedWithoutABounce()
	{
		Begin(("aNinja", 8));
		OpenLevel(1);
		Finish();
		Assert.Equal(9, Saved("aNinja"));

		// A wall bounce, seen as one played sound, keeps the finish from counting. The next clean
		// finish is the tenth and saves 1000.
		Do("press restart", "wait 1", "tap 0 3", "wait 0.4");
		Assert.Equal(1, Player.playedSounds);
		Do("tap 6 0", "wait 2");
		Assert.Equal(9, Saved("aNinja"));

		Do("press restart", "wait 1");
		Finish();
		Assert.Equal(1000, Saved("aNinja"));
	}

	[Fact]
	public void OutOfMoves_TheNextTapKills()
	{
		Begin();
		OpenLevel(1);
		for (int i = 0; i < 3; i++) Nudge();
		Assert.Contains("tScore: 0", Screen());
		Do("tap 6 0");
		Assert.Equal(1, UIGame.diedTimes);
		Assert.Null(Ball());
	}

	[Fact]
	public void LevelUnlocking_BonusLevelFromFiveAndRefusals()
	{
		Begin(("lv", 4));
		Assert.Contains("level4(open) level5(locked)", Screen());
		// At lv 5 the menu shows level6 open and level7 locked, one button more than lv counts.
		// Pressing the locked level7 keeps the menu.
		Restart(() => PlayerPrefsElite.SetInt("lv", 5));
		Assert.Contains("level6(open) level7(locked)", Screen());
		Do("press level7", "wait 2");
		Assert.Equal("menu", Master.state);
		OpenLevel(6);
	}

	[Fact]
	public void Chapters_StayWithinOneToFive()
	{
		Begin();
		Assert.DoesNotContain("prevChapter", Screen());
		UIMenu menu = Master.UIMENU.GetComponent<UIMenu>();
		// ChapterButton keeps the chapter within 1 to 5: -1 at chapter 1 and +1 at chapter 5
		// change nothing, and the arrow for that direction is hidden.
		menu.ChapterButton(-1);
		Assert.Equal(1, Master.currentChapter);
		Do("press nextChapter", "press nextChapter", "press nextChapter", "press nextChapter");
		Assert.Equal(5, Master.currentChapter);
		Assert.DoesNotContain("nextChapter", Screen());
		menu.ChapterButton(1);
		Assert.Equal(5, Master.currentChapter);
		Assert.Contains("chapterText: 第5章", Screen());
	}

	[Fact]
	public void UnlockNotices_QueuedOnceShownInTurnThenGone()
	{
		Begin();
		UIAchUnlocker unlocker = Master.UIACHUNLOCKER.GetComponent<UIAchUnlocker>();
		unlocker.Unlock("aCh1");
		unlocker.Unlock("aCh2");
		// The repeated aCh2 is queued only once. Each notice shows for about 2 s in turn, and then
		// the panel is hidden.
		unlocker.Unlock("aCh2");
		Do("wait 1");
		Assert.Contains("unlockName: 第一章", Screen());
		Do("wait 2");
		Assert.Contains("unlockName: 第二章", Screen());
		Do("wait 2.6");
		Assert.False(Master.UIACHUNLOCKER.activeSelf);
		Assert.Equal(1000, Saved("aCh2"));
	}

	[Fact]
	public void AchievementPopUp_ReplacedRestartedAndHidden()
	{
		Begin();
		Do("press achievements", "wait 1", "press aCh1", "wait 1", "press aNinja", "wait 0.1");
		Assert.Contains("achName: 第一章", Screen());
		Do("wait 1");
		Assert.Contains("achName: 忍者", Screen());
		Do("wait 3", "press aNinja", "wait 3");
		UIAch ach = Master.UIACH.GetComponent<UIAch>();
		Assert.Equal(ach.maxYPos, ach.rt.localPosition.y);
		Do("wait 2");
		Assert.Equal(ach.minYPos, ach.rt.localPosition.y);
	}

	[Fact]
	public void PremiumGate_NextFromLevel30EndsInTheBuyPanel()
	{
		Begin(("lv", 31));
		Do("press buyPrev", "wait 1");
		Assert.False(Master.UIBUY.activeSelf);
		OpenLevel(15);
		Finish();
		Do("press next", "wait 2");
		Assert.Equal("ui", Application.loadedLevelName);
		Assert.Equal(3, Master.currentChapter);
		Assert.Equal(30, Master.currentLevel);
		string menu = Screen();
		Assert.Contains("buyChapter: 第3章", menu);
		Assert.Contains("chapterText: 第3章", menu);
	}

	[Fact]
	public void Store_UnknownProductFailsDuplicateTransactionSucceeds()
	{
		Begin(("lv", 31));
		ProductManager products = Master.MasterGO.GetComponent<ProductManager>();
		// A success for an unknown product id shows the failure notice. Restoring does not set
		// ptll, but a duplicate-transaction failure on the unlock id saves it as bought.
		products.PurchaseSuccess("somethingElse");
		Do("wait 0.5");
		Assert.Contains("unlockName: 购买未完成", Screen());
		products.BtnRestoreProduct("floatingOutUnlocker");
		Assert.Equal(0, Saved("ptll"));

		var product = new Product { definition = new ProductDefinition { id = "floatingOutUnlocker" } };
		Master.MasterGO.GetComponent<IapService>().OnPurchaseFailed(product, PurchaseFailureReason.DuplicateTransaction);
		Assert.Equal(1, Saved("ptll"));
	}

	[Fact]
	public void Localization_QuotedTextsAndInsertion()
	{
		Begin();
		LocalizationManager.Language = "English";
		Assert.Equal("Die 20 times in a row, and keep trying", LocalizationManager.Localize("Achievements.ADPersistent"));
		Assert.Equal("Level 12", AutoTranslate.GetString("Notifications.Level", "12"));
		Assert.Equal("Chapter {0}", AutoTranslate.GetString("Menu.Chapter"));
		LocalizationManager.Language = "Chinese";
		Assert.Equal("第12关", TranslationService.GetString("Notifications.Level", "12"));
	}

	[Fact]
	public void Theme_ColoursOfEachChapter()
	{
		Begin();
		Themer themer = Master.MasterGO.GetComponent<Themer>();
		Master.currentChapter = 4;
		themer.ChangeTheme();
		// UIDark takes the chapter 4 colour at once. wall and contrastInverted reach theirs only
		// after about a second of blending.
		Assert.Equal(Themer.UIDarkColorCh4.ToString(), themer.UIDark.color.ToString());
		Do("wait 1.1");
		Assert.Equal(Themer.wallCh4.ToString(), themer.wall.color.ToString());
		Assert.Equal(Themer.contrast2Ch4.ToString(), themer.contrastInverted.color.ToString());
		Assert.Contains("camera background: " + Themer.backgroundCh4, Screen());
	}
}
