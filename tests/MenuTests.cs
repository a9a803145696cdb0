/*
 * Checks the hole scene's menus and store through GUIController's button handlers: bird's-eye
 * view, sound, pause, the store panels, buying with stars or money, hole passes and the tournament
 * flow. Panels are judged by activeSelf, saved counts are read from PlayerPrefs, and purchases are
 * steered by AppStore.pays and the progress dialog field. Each test loads a hole first, mostly the
 * default Desert3_5 at par 3. Starting from empty prefs, each load begins from the first-launch
 * grant of 5 retries, 5 jumps and 3 passes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{

	[Theory]
	[InlineData(0, "menu")]
	[InlineData(1, "Abort")]
	public void BirdsEyeViewShowsTheSkyCameraAndComesBackWithTheMenuButtonForItsMode(int tournament, string menuSprite)
	{
		PlayerPrefs.SetInt("isSkillz", tournament);
		PlayerPrefs.SetInt("isCash", 1);
		GUIController gui = LoadHole();
		gui.menuButtonSprite.SetSprite("menu");
		gui.birdsEyeButton();
		Assert.True(gui.cameraSky.activeSelf);
		// The sky view removes the tPad object and hides the arrow and GUI objects. Leaving the
		// view brings them back.
		Assert.Null(GameObject.FindWithTag("tPad"));
		Assert.False(gui.ballArrow.activeSelf || gui.guiObjects.Any(o => o.activeSelf));
		gui.birdsEyeButton();
		Assert.False(gui.cameraSky.activeSelf);
		Assert.NotNull(GameObject.FindWithTag("tPad"));
		Assert.True(gui.ballArrow.activeSelf && gui.hitButtonObject.activeSelf);
		Assert.Equal(menuSprite, gui.menuButtonSprite.sprite);
		Assert.Equal(tournament == 0, gui.guiSkillzHiddenObjects[0].activeSelf);
	}

	[Fact]
	public void SoundMutesAndUnmutesAndIsRemembered()
	{
		GUIController gui = LoadHole();
		// The first press mutes (volume 0, soundToggle 1, soundOff). The second restores volume 1,
		// soundToggle 0 and soundOn.
		gui.soundButton();
		Assert.Equal((0f, 1, "soundOff"), (AudioListener.volume, Pref("soundToggle"), gui.soundButtonSprite.sprite));
		gui.soundButton();
		Assert.Equal((1f, 0, "soundOn"), (AudioListener.volume, Pref("soundToggle"), gui.soundButtonSprite.sprite));
	}

	[Fact]
	public void ThePauseMenuOpensAndClosesAndInATournamentAbortsTheMatch()
	{
		GUIController gui = LoadHole();
		// Opening the pause menu hides the bird's-eye button and the GUI objects, and closing it
		// restores them.
		gui.menuButton();
		Assert.True(gui.menuPause.activeSelf);
		Assert.False(gui.birdButton.activeSelf || gui.guiObjects.Any(o => o.activeSelf));
		gui.menuButton();
		Assert.False(gui.menuPause.activeSelf);
		Assert.True(gui.birdButton.activeSelf && gui.guiObjects.All(o => o.activeSelf));

		// In a tournament the menu button aborts the match instead, and MainMenu loads on the next
		// frame.
		PlayerPrefs.SetInt("isSkillz", 1);
		Skillz.aborted = false;
		LoadHole().menuButton();
		Engine.Frame();
		Assert.True(Skillz.aborted);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StorePanelsOpenHidingTheGuiAndKillStoreClosesThem()
	{
		GUIController gui = LoadHole();
		// Each opener shows its own panel together with storeGameObject and hides the GUI. The
		// panels are left open as the loop goes on, so KillStore must close all of them at once.
		foreach (var (open, panel) in new (System.Action, GameObject)[] {
			(gui.BuyJumps, gui.buyJump), (gui.BuyRetries, gui.buyRetry), (gui.BuyHolePass, gui.buyPass), (gui.CallShop, gui.masterStore) })
		{
			open();
			Assert.True(panel.activeSelf && gui.storeGameObject.activeSelf);
			Assert.False(gui.birdButton.activeSelf || gui.guiObjects.Any(o => o.activeSelf));
		}
		gui.KillStore();
		Assert.False(gui.buyJump.activeSelf || gui.buyRetry.activeSelf || gui.masterStore.activeSelf);
		Assert.True(gui.birdButton.activeSelf && gui.guiObjects.All(o => o.activeSelf));
	}

	[Fact]
	public void NothingOpensWhileAShotIsArmed()
	{
		GUIController gui = LoadHole();
		// While a shot is armed, none of the five buttons opens anything.
		gui.hitButton();
		gui.BuyJumps();
		gui.BuyRetries();
		gui.CallShop();
		gui.birdsEyeButton();
		gui.menuButton();
		Assert.False(gui.buyJump.activeSelf || gui.buyRetry.activeSelf || gui.masterStore.activeSelf);
		Assert.False(gui.cameraSky.activeSelf || gui.menuPause.activeSelf);
	}

	[Theory]
	[InlineData("Retry", 50, "shotRetry", 10)]
	[InlineData("Jump", 50, "jumpBall", 10)]
	[InlineData("HolePass", 50, "hallPass", 5)]
	[InlineData("Platinum", 2500, "hallPass", 999999)]
	public void StarsBuyBoostsAtTheirPriceAndTooFewBuyNothing(string product, int price, string key, int count)
	{
		PlayerPrefs.SetString("name1", "Desert3");
		PlayerPrefs.SetInt("totalStars", price - 1);
		GUIController gui = LoadHole();
		gui.CallShop();
		gui.BuyWithStars(product);
		Assert.Equal(price - 1, Pref("totalStars"));
		Assert.Equal(new[] { 5, 5, 3 }, new[] { Pref("shotRetry"), Pref("jumpBall"), Pref("hallPass") });
		Assert.True(gui.masterStore.activeSelf);

		PlayerPrefs.SetInt("totalStars", price + 7);
		gui = LoadHole();
		gui.CallShop();
		gui.BuyWithStars(product);
		Assert.Equal(7, Pref("totalStars"));
		Assert.Equal(count, Pref(key));
		Assert.False(gui.masterStore.activeSelf);
		if (product == "Platinum") Assert.Equal(new[] { 999999, 999999, 1 }, new[] { Pref("shotRetry"), Pref("jumpBall"), Pref("UnlockAll") });
		if (product == "HolePass") Assert.Equal(3, Pref("Desert3_5Star"));
	}

	[Fact]
	public void BuyingWithMoneyAsksTheStoreWhichAnswersUnpaidAndTheDialogCloses()
	{
		GUIController gui = LoadHole();
		// When the store does not pay, every product clears the progress dialog and grants
		// nothing, so noads stays 0. Afterward the fail panel is showing and buyPass is hidden.
		foreach (string product in new[] { "holePass3", "jumpBall20", "retry20", "InfiniteHolePass", "InfiniteJump", "InfiniteRetry", "InfinitePackage" })
		{
			EtceteraAndroid.progressDialog = "none yet";
			gui.BuyProduct(product);
			Assert.Null(EtceteraAndroid.progressDialog);
		}
		Assert.Equal(new[] { 5, 5, 3, 0 }, new[] { Pref("shotRetry"), Pref("jumpBall"), Pref("hallPass"), Pref("noads") });
		Assert.True(gui.failGO.activeSelf);
		Assert.False(gui.buyPass.activeSelf);
	}

	[Theory]
	[InlineData("holePass3", 5, 5, 6)]
	[InlineData("jumpBall20", 5, 25, 3)]
	[InlineData("retry20", 25, 5, 3)]
	[InlineData("InfiniteHolePass", 5, 5, 999999)]
	[InlineData("InfiniteJump", 5, 999999, 3)]
	[InlineData("InfiniteRetry", 999999, 5, 3)]
	[InlineData("InfinitePackage", 999999, 999999, 999999)]
	public void APaidPurchaseGrantsWhatItsIdNamesAndEndsAds(string product, int retries, int jumps, int passes)
	{
		GUIController gui = LoadHole();
		AppStore.pays = true;
		gui.BuyProduct(product);
		Assert.Equal(new[] { retries, jumps, passes, 1 }, new[] { Pref("shotRetry"), Pref("jumpBall"), Pref("hallPass"), Pref("noads") });
		Assert.Null(EtceteraAndroid.progressDialog);
	}

	[Fact]
	public void AHolePassThreeStarsTheHoleAndMovesOnOrOpensTheStoreWithNoneLeft()
	{
		PlayerPrefs.SetString("name1", "Desert3");
		PlayerPrefs.SetInt("levelNum", 5);
		// With passes in hand, a hole pass saves a score of 1 and 3 stars, spends one pass (3 to
		// 2) and loads the next hole.
		LoadHole().HolePass();
		Engine.Frame();
		Assert.Equal((1, 3, 2), (Pref("Desert3_5Score"), Pref("Desert3_5Star"), Pref("hallPass")));
		Assert.Equal("Desert3_6", Application.loadedLevelName);

		PlayerPrefs.SetInt("hallPass", 0);
		GUIController gui = LoadHole("Desert3_6");
		// With no passes, the hole stays loaded and no score is saved. The buy-pass panel opens in
		// place of the fail panel.
		gui.failGO.SetActive(true);
		gui.HolePass();
		Engine.Frame();
		Assert.Equal("Desert3_6", Application.loadedLevelName);
		Assert.Equal(0, Pref("Desert3_6Score"));
		Assert.True(gui.buyPass.activeSelf);
		Assert.False(gui.failGO.activeSelf);
	}

	/// <summary>
	/// Sets up a tournament at the given level out of the given total. The scene name for the next
	/// level is stored under the level + 1 key, and the running score starts at 6.
	/// </summary>
	static void Match(int level, int of)
	{
		PlayerPrefs.SetInt("isSkillz", 1);
		PlayerPrefs.SetInt("LevelCount", of);
		PlayerPrefs.SetInt("CurrentLevel", level);
		PlayerPrefs.SetString("skillzLevel_" + (level + 1), "Beach2_4");
		PlayerPrefs.SetInt("skillzScore", 6);
	}

	[Fact]
	public void ATournamentGoesOnToItsNextLevelAndAfterTheLastReportsTheScore()
	{
		// At level 1 of 3, 4 strokes add to the running score (6 + 4 = 10), and next moves to
		// level 2 and its stored scene, Beach2_4.
		Match(1, 3);
		GUIController gui = LoadHole();
		game.noOfHits = 4;
		DropInHole();
		gui.nextLevelButton();
		Engine.Frame();
		Assert.Equal("Beach2_4", Application.loadedLevelName);
		Assert.Equal((2, 10), (Pref("CurrentLevel"), Pref("skillzScore")));

		// On the last level the finish label reads Submit. The 2 strokes make a final score of 6 +
		// 2 = 8, which is reported. The player gains one star, the tournament flag is cleared and
		// MainMenu loads.
		Match(3, 3);
		gui = LoadHole();
		Assert.Equal("Submit", gui.skillFinishText.shown);
		game.noOfHits = 2;
		DropInHole();
		gui.nextLevelButton();
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("8", Skillz.finalScore["score"]);
		Assert.Equal((1, 0), (Pref("totalStars"), Pref("isSkillz")));

		int opened = Skillz.activitiesStarted;
		// The Multiplayer button starts one activity.
		LoadHole().Multiplayer();
		Assert.Equal(opened + 1, Skillz.activitiesStarted);
	}
}
