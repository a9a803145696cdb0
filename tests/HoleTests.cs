/*
 * Drives a loaded hole scene through the shared Play helpers and checks gameplay end to end:
 * start-up, the power meter and the shot, the joystick-turned camera pivot, jump shots, retries,
 * losing the ball, holing out for stars or a fail, ads, moving between levels and the tutorial.
 * LoadHole defaults to Desert3_5 at par 3, so keys such as Desert3_5Score name that hole. Time
 * moves only through Engine.Frame and Engine.Run, so each assert placed between those calls pins
 * down what one frame or a set span of seconds does. PlayerPrefs set before LoadHole act as saved
 * progress that the scene reads when it starts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HoleTests : Play
{
	[Fact]
	public void SceneStartSpawnsTheBallCameraGuiAndJoystickOnce()
	{
		// A soundToggle of 1 means muted: right after load the test expects the soundOff sprite
		// and a listener volume of 0.
		PlayerPrefs.SetInt("soundToggle", 1);
		GUIController gui = LoadHole();
		// Kept so the second load can show that the object tagged game is reused rather than
		// spawned again.
		GameObject kept = GameObject.FindWithTag("game");
		// The ball starts at (0, 0.2, 0) and the camController pivot starts on it. Vectors are
		// compared through ToString, so only their printed digits have to match.
		Assert.Equal(new Vector3(0, 0.2f, 0).ToString(), Ball.transform.position.ToString());
		Assert.Equal(Ball.transform.position.ToString(), GameObject.FindWithTag("camController").transform.position.ToString());
		Assert.NotNull(GameObject.FindWithTag("tPad"));
		// All four panels (finish, fail, pause, store) start hidden.
		Assert.False(gui.finishGO.activeSelf || gui.failGO.activeSelf || gui.menuPause.activeSelf || gui.masterStore.activeSelf);
		Assert.Equal("soundOff", gui.soundButtonSprite.sprite);
		Assert.Equal(0, AudioListener.volume);

		// The second load turns sound on and sets the tournament and cash flags, to check that the
		// persistent objects survive a reload.
		PlayerPrefs.SetInt("soundToggle", 0);
		PlayerPrefs.SetInt("isSkillz", 1);
		PlayerPrefs.SetInt("isCash", 1);
		gui = LoadHole();
		// Assert.Single counts exactly one object per tag across the whole scene, so a reload must
		// not duplicate game or music.
		Assert.Same(kept, GameObject.FindWithTag("game"));
		Assert.Single(Engine.scene, o => o.tag == "game");
		Assert.Single(Engine.scene, o => o.tag == "music");
		// In a tournament the menu button shows Abort, and the first of the tournament-hidden
		// objects is switched off.
		Assert.Equal("Abort", gui.menuButtonSprite.sprite);
		Assert.False(gui.guiSkillzHiddenObjects[0].activeSelf);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void AShotFiresAlongTheBallCameraAndIsCounted()
	{
		GUIController gui = LoadHole();
		// The arrow renderer is held so the test can watch its material swap while the ball is
		// moving.
		Renderer arrow = GameObject.FindWithTag("gameArrow").renderer;
		// The aim is read before the shot because the shot is expected to follow the ball camera's
		// facing.
		Vector3 aim = GameObject.FindWithTag("ballCam").transform.forward;
		// The first press arms the meter. One second later hitPower should be about 9, within 8.5
		// to 9.5.
		gui.hitButton();
		Engine.Run(1);
		float power = ballControl.hitPower;
		Assert.InRange(power, 8.5f, 9.5f);
		// The second press fires with the power the meter has reached.
		gui.hitButton();
		Engine.Frame();
		Rigidbody body = Ball.rigidbody;
		// Only the horizontal part of the aim counts, because the shot is level (y velocity 0).
		// velocity.x / flat.x gives the speed along the aim, which must lie between 90% of power
		// and power.
		Vector3 flat = new Vector3(aim.x, 0, aim.z).normalized;
		Assert.Equal(0, body.velocity.y);
		Assert.InRange(body.velocity.x / flat.x, power * 0.9f, power);
		Engine.Frame();
		// One frame after firing, the arrow is hidden and the stroke is not yet counted. It is
		// counted within the next 0.05 s.
		Assert.Equal("invisible", arrow.material.name);
		Assert.Equal(0, game.noOfHits);
		Engine.Run(0.05f);
		Assert.Equal(1, game.noOfHits);

		// Pressing hit while the ball is still moving must not arm the meter.
		gui.hitButton();
		Assert.False(gui.hitIsActive);
		while (!Ball.CheckSpeed()) Engine.Frame();
		Engine.Frame();
		Assert.Equal("arrow", arrow.material.name);
		Assert.Equal(0, ballControl.hitPower);
		Assert.Equal(1, game.noOfHits);
	}

	[Fact]
	public void TheMeterRisesToEighteenThenFallsToZeroAndRisesAgain()
	{
		GUIController gui = LoadHole();
		gui.hitButton();
		float top = 0;
		// Tracks the highest power seen over 90 frames.
		for (int i = 0; i < 90; i++) { Engine.Frame(); top = Math.Max(top, ballControl.hitPower); }
		// The peak must be 18, with up to 0.4 allowed for the last step's overshoot. By frame 90
		// the meter is on its way down (powerDown) and back at about 9.
		Assert.InRange(top, 18, 18.4f);
		Assert.True(Ball.powerDown);
		Assert.InRange(ballControl.hitPower, 8.5f, 9.5f);
		// After two more seconds the meter has reached zero, turned and is rising again at about
		// 9.
		Engine.Run(2);
		Assert.False(Ball.powerDown);
		Assert.InRange(ballControl.hitPower, 8.5f, 9.5f);
	}

	/// <summary>
	/// Heading in degrees around the vertical axis, measured from +z toward +x. For example, (1, 0,
	/// 0) gives Atan2(1, 0) = 90, and (0, 0, 1) gives 0.
	/// </summary>
	static float Yaw(Vector3 v) => (float)(Math.Atan2(v.x, v.z) * 180 / Math.PI);

	[Fact]
	public void HudGivesTheFirstLaunchBoostsOnceAndShowsParBestShotsAndStars()
	{
		// Gives the default hole a saved best of 4 and sets 7 total stars.
		PlayerPrefs.SetInt("Desert3_5Score", 4);
		PlayerPrefs.SetInt("totalStars", 7);
		LoadHole();
		nguihandler hud = Tagged<nguihandler>("GUIController");
		// With no firstLaunch key, the first load grants 5 shotRetry, 5 jumpBall and 3 hallPass.
		Assert.Equal(new[] { 5, 5, 3 }, new[] { Pref("shotRetry"), Pref("jumpBall"), Pref("hallPass") });
		// The par label shows the par of 3 passed to LoadHole, and the best label shows the saved
		// 4.
		Assert.Equal("3", hud.parTextMesh.shown);
		Assert.Equal("4", hud.bestTextMesh.shown);
		Assert.All(hud.starCountText, label => Assert.Equal("You have 7 stars", label.shown));
		// The shot label follows game.noOfHits after a single frame.
		game.noOfHits = 2;
		Engine.Frame();
		Assert.Equal("2", hud.shotTextMesh.shown);

		// The boosts are not granted a second time, so a shotRetry of 1 stays 1. A hole with no
		// saved score shows a best of 0.
		PlayerPrefs.SetInt("shotRetry", 1);
		LoadHole("Desert3_6", 2);
		hud = Tagged<nguihandler>("GUIController");
		Assert.Equal(1, Pref("shotRetry"));
		Assert.Equal("1", hud.parTextMesh.shown);
		Assert.Equal("0", hud.bestTextMesh.shown);
	}

	[Fact]
	public void TheJoystickTurnsThePivotOnTheBallAndTheShotFollowsTheBallCamera()
	{
		LoadHole();
		Transform pivot = GameObject.FindWithTag("camController").transform;
		float before = Yaw(pivot.forward);
		// A joystick held fully right for 0.9 s should turn the pivot about 90 degrees. Adding 360
		// and taking % 360 folds wrap-around into range: before 350 and after 80 gives (80 - 350 +
		// 360) % 360 = 90.
		Tagged<Joystick>("tPad").position = new Vector2(1, 0);
		Engine.Run(0.9f);
		Tagged<Joystick>("tPad").position = new Vector2(0, 0);
		Assert.InRange((Yaw(pivot.forward) - before + 360) % 360, 89, 91);
		Vector3 aim = GameObject.FindWithTag("ballCam").transform.forward;
		// The ball's horizontal move away from the tee at (0, 0.2, 0) must point within half a
		// degree of the ball camera's heading.
		Shoot();
		Vector3 moved = Ball.transform.position - new Vector3(0, 0.2f, 0);
		Assert.InRange(Math.Abs(Yaw(moved) - Yaw(aim)), 0, 0.5f);
		// One frame after the ball rests, the pivot has moved onto the ball.
		Engine.Frame();
		Assert.Equal(Ball.transform.position.ToString(), pivot.position.ToString());
	}

	[Fact]
	public void AJumpShotSwapsTheButtonsFiresUpAndForwardAndUsesAJump()
	{
		GUIController gui = LoadHole();
		// JumpActive slides the buttons within 0.3 s: hit drops to (60, -168) and jump comes in at
		// (60, -20).
		gui.JumpActive();
		Engine.Run(0.3f);
		Assert.Equal(new Vector3(60, -168, 0).ToString(), gui.hitButtonObject.transform.localPosition.ToString());
		Assert.Equal(new Vector3(60, -20, 0).ToString(), gui.jumpButtonObject.transform.localPosition.ToString());
		// The jump meter works like the hit meter. The second press launches the ball upward at
		// 90% to 100% of power and spends one jumpBall (5 to 4).
		gui.jumpButton();
		Engine.Run(1);
		float power = ballControl.hitPower;
		gui.jumpButton();
		Engine.Frame();
		Assert.InRange(Ball.rigidbody.velocity.y, power * 0.9f, power);
		Assert.Equal(4, Pref("jumpBall"));
		// 0.3 s after the jump, the jump button is back out at (220, -20).
		Engine.Run(0.3f);
		Assert.Equal(new Vector3(220, -20, 0).ToString(), gui.jumpButtonObject.transform.localPosition.ToString());

		// With no jumps left, JumpActive opens the buy-jump panel and the store instead.
		PlayerPrefs.SetInt("jumpBall", 0);
		Engine.Frame();
		gui.JumpActive();
		Assert.True(gui.buyJump.activeSelf && gui.storeGameObject.activeSelf);
	}

	[Fact]
	public void ARetryPutsTheBallBackOncePerShotAndTakesTheStrokeBack()
	{
		GUIController gui = LoadHole();
		// Before any shot, a retry changes nothing and costs nothing.
		gui.retryButton();
		Assert.Equal(0, game.noOfHits);
		Assert.Equal(5, Pref("shotRetry"));
		Shoot();
		Engine.Frame();
		// After a shot, a retry puts the ball at (0, 0.4, 0), takes the stroke back, spends one
		// retry (5 to 4) and plays retryShot.
		gui.retryButton();
		Assert.Equal(new Vector3(0, 0.4f, 0).ToString(), Ball.transform.position.ToString());
		Assert.Equal(0, game.noOfHits);
		Assert.Equal(4, Pref("shotRetry"));
		Assert.Equal("retryShot", Ball.audio.played.Last().name);
		// A second retry for the same shot leaves the count at 1, so only one retry is allowed per
		// shot.
		game.noOfHits = 1;
		gui.retryButton();
		Assert.Equal(1, game.noOfHits);

		// With no retries left, pressing retry opens the buy-retry panel.
		PlayerPrefs.SetInt("shotRetry", 0);
		Engine.Frame();
		gui.retryButton();
		Assert.True(gui.buyRetry.activeSelf);
	}

	[Fact]
	public void UnlimitedCountsAreNeverCountedDown()
	{
		// Setting firstLaunch skips the 5/5/3 grant, so the 999999 counts are not overwritten.
		// name1 gives the hole pass a series to build its keys from.
		PlayerPrefs.SetInt("firstLaunch", 1);
		foreach (string key in new[] { "shotRetry", "jumpBall", "hallPass" }) PlayerPrefs.SetInt(key, 999999);
		PlayerPrefs.SetString("name1", "Desert3");
		GUIController gui = LoadHole();
		Shoot();
		gui.retryButton();
		gui.jumpButton();
		Engine.Run(0.5f);
		gui.jumpButton();
		Engine.Run(0.2f);
		gui.HolePass();
		// A value of 999999 is treated as unlimited: after a retry, a jump and a hole pass, all
		// three counts stay at 999999.
		Assert.Equal(new[] { 999999, 999999, 999999 }, new[] { Pref("shotRetry"), Pref("jumpBall"), Pref("hallPass") });
	}

	[Fact]
	public void ALostBallGoesBackToTheLastShotWithTheFallSound()
	{
		LoadHole();
		Shoot(0.5f);
		Collider ball = (Collider)Ball.GetComponent(typeof(Collider));
		// A collider that is not the ball, and a collision with an untagged object, must neither
		// move the ball nor play the fall sound.
		Collider other = new GameObject("leaf").AddComponent<Collider>();
		Only<GameOverTrigger>().OnTriggerEnter(other);
		Ball.OnCollisionEnter(new Collision(other.gameObject));
		Assert.NotEqual(new Vector3(0, 0.4f, 0).ToString(), Ball.transform.position.ToString());
		Assert.Empty(Ball.audio.played.Where(c => c.name == "ahhhh"));

		// The ball itself entering the trigger puts it back at (0, 0.4, 0) and at rest.
		Only<GameOverTrigger>().OnTriggerEnter(ball);
		Assert.Equal(new Vector3(0, 0.4f, 0).ToString(), Ball.transform.position.ToString());
		Assert.True(Ball.CheckSpeed());
		Ball.transform.position = new Vector3(3, 0, 3);
		// A collision with an object tagged terrian also resets the ball from (3, 0, 3). That
		// makes two ahhhh sounds in all.
		Ball.OnCollisionEnter(new Collision(new GameObject("rock") { tag = "terrian" }));
		Assert.Equal(new Vector3(0, 0.4f, 0).ToString(), Ball.transform.position.ToString());
		Assert.Equal(2, Ball.audio.played.Count(c => c.name == "ahhhh"));
	}

	[Theory]
	[InlineData(2, 3, "You Earned 3 Stars")]
	[InlineData(3, 2, "You Earned 2 Stars")]
	[InlineData(4, 1, "You Earned 1 Stars")]
	public void HolingOutSavesTheBestAndGivesStarsAgainstPar(int strokes, int stars, string earned)
	{
		// Against par 3, 2 strokes earn 3 stars, 3 earn 2 and 4 earn 1. The stars are added to
		// both totalStars (from 10) and GCStars (from 1).
		PlayerPrefs.SetInt("totalStars", 10);
		PlayerPrefs.SetInt("GCStars", 1);
		GUIController gui = LoadHole();
		game.noOfHits = strokes;
		// The strokes become the saved score, and the finish panel shows as many full stars and
		// star sounds as were earned.
		DropInHole();
		Assert.Equal(strokes, Pref("Desert3_5Score"));
		Assert.Equal(stars, Pref("Desert3_5Star"));
		Assert.Equal(10 + stars, Pref("totalStars"));
		Assert.Equal(1 + stars, Pref("GCStars"));
		Assert.Equal(earned, gui.earnedText.shown);
		Assert.True(gui.finishGO.activeSelf);
		Assert.Equal(stars, gui.finishStarSprites.Count(s => s.sprite == "fullStar"));
		Assert.Equal(stars, gui.audio.played.Count(c => c.name.StartsWith("star")));
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(1, 1)]
	public void AWorseScoreFailsAndCostsTwoStarsOnlyWhenThereAreTwo(int starsBefore, int starsAfter)
	{
		// The saved best is 3 strokes and 2 stars, so 5 strokes is worse.
		PlayerPrefs.SetInt("Desert3_5Score", 3);
		PlayerPrefs.SetInt("Desert3_5Star", 2);
		PlayerPrefs.SetInt("totalStars", starsBefore);
		GUIController gui = LoadHole();
		game.noOfHits = 5;
		DropInHole();
		// A worse score shows the fail panel and keeps the saved best. It takes two stars only if
		// two are held: 2 goes to 0, while 1 stays 1.
		Assert.True(gui.failGO.activeSelf);
		Assert.False(gui.finishGO.activeSelf);
		Assert.Equal(starsAfter, Pref("totalStars"));
		Assert.Equal(3, Pref("Desert3_5Score"));
		Assert.Equal(2, Pref("Desert3_5Star"));
	}

	[Fact]
	public void InATournamentHolingOutShowsOnlyTheTournamentPanel()
	{
		// In a tournament, holing out shows only the tournament panel. Nothing is saved, and the 2
		// strokes land in game.lastScore.
		PlayerPrefs.SetInt("isSkillz", 1);
		GUIController gui = LoadHole();
		game.noOfHits = 2;
		DropInHole();
		Assert.True(gui.skillzContain.activeSelf);
		Assert.False(gui.finishGO.activeSelf || gui.failGO.activeSelf);
		Assert.Equal(0, Pref("Desert3_5Score") + Pref("totalStars"));
		Assert.Equal(2, game.lastScore);
	}

	[Fact]
	public void OnAParTwoHoleAFirstShotThatStopsOutsideFails()
	{
		// On a par-2 hole, a first shot that comes to rest outside fails at once with a single
		// fail sound. On par 3 the same shot does not fail.
		GUIController gui = LoadHole("Desert3_1", 2);
		Shoot(0.5f);
		Engine.Frame();
		Assert.True(gui.failGO.activeSelf);
		Assert.Single(gui.audio.played, c => c.name == "fail");

		gui = LoadHole("Desert3_2", 3);
		Shoot(0.5f);
		Engine.Frame();
		Assert.False(gui.failGO.activeSelf);
	}

	[Theory]
	[InlineData(0, 3, 1, 0)]
	[InlineData(0, 1, 0, 2)]
	[InlineData(1, 3, 0, 3)]
	public void EveryFourthFinishShowsAnAdUnlessNoAds(int noads, int counter, int adsShown, int counterAfter)
	{
		// cbAdTrigger counts finishes. At 3 a finish shows one ad and resets the counter to 0; at
		// 1 it only moves to 2. With noads set, no ad is shown and the counter is left at 3.
		PlayerPrefs.SetInt("noads", noads);
		PlayerPrefs.SetInt("cbAdTrigger", counter);
		int before = ChartboostAndroid.shown.Count;
		LoadHole();
		game.noOfHits = 3;
		DropInHole();
		Assert.Equal(adsShown, ChartboostAndroid.shown.Count - before);
		Assert.Equal(counterAfter, Pref("cbAdTrigger"));
	}

	[Fact]
	public void TheNextHoleCachesAnAdAtTwoAndMoreGamesShowsApps()
	{
		int cached = ChartboostAndroid.cached.Count, apps = ChartboostAndroid.moreAppsShown;
		// At a counter of 2, going to the next hole caches one ad. With noads set, nothing is
		// cached. moreGames opens the more-apps view once.
		PlayerPrefs.SetInt("cbAdTrigger", 2);
		LoadHole().nextLevelButton();
		Assert.Equal(cached + 1, ChartboostAndroid.cached.Count);
		PlayerPrefs.SetInt("noads", 1);
		LoadHole().nextLevelButton();
		Assert.Equal(cached + 1, ChartboostAndroid.cached.Count);
		Gui.moreGames();
		Assert.Equal(apps + 1, ChartboostAndroid.moreAppsShown);
	}

	[Fact]
	public void LeavingTheHoleLoadsTheNextHoleTheLevelSelectOrTheSameHole()
	{
		// From hole 5 of Desert3, next loads Desert3_6 and stores levelNum 6. From hole 8, next
		// goes to LevelSelect and leaves levelNum at 8.
		PlayerPrefs.SetString("name1", "Desert3");
		PlayerPrefs.SetInt("levelNum", 5);
		LoadHole().nextLevelButton();
		Engine.Frame();
		Assert.Equal("Desert3_6", Application.loadedLevelName);
		Assert.Equal(6, Pref("levelNum"));

		PlayerPrefs.SetInt("levelNum", 8);
		LoadHole("Desert3_8").nextLevelButton();
		Engine.Frame();
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Equal(8, Pref("levelNum"));

		LoadHole().mainMenuButton();
		Engine.Frame();
		Assert.Equal("LevelSelect", Application.loadedLevelName);

		GUIController gui = LoadHole();
		// retryLevelButton runs as a coroutine and reloads the same hole within 0.1 s.
		gui.StartCoroutine(gui.retryLevelButton());
		Engine.Run(0.1f);
		Assert.Equal("Desert3_5", Application.loadedLevelName);
		Assert.Null(GameObject.FindWithTag("ball"));

		// retryLevelStars costs one star (4 to 3) and reloads the current hole, Desert3_7.
		PlayerPrefs.SetInt("totalStars", 4);
		gui = LoadHole("Desert3_7");
		gui.StartCoroutine(gui.retryLevelStars());
		Engine.Run(0.1f);
		Assert.Equal("Desert3_7", Application.loadedLevelName);
		Assert.Equal(3, Pref("totalStars"));
	}

	[Fact]
	public void ATapOnExitMovesTheTutorialOffScreenAndItStaysOff()
	{
		LoadHole();
		// A tap at (500, 300) leaves the first tutorial card in place. A tap at (900, 600) moves
		// it off to (1000.5, 0.5, 0), brings in the second card and saves tutOver. A tap at (50,
		// 600) then saves tutOver1.
		Engine.Tap(new Vector3(500, 300, 0));
		Engine.Frame();
		Assert.Equal(new Vector3(0, 0, 0).ToString(), Only<HowTo1>().transform.position.ToString());
		Engine.Tap(new Vector3(900, 600, 0));
		Engine.Frame();
		Assert.Equal(new Vector3(1000.5f, 0.5f, 0).ToString(), Only<HowTo1>().transform.position.ToString());
		Assert.Equal(new Vector3(0, 0, 0).ToString(), Only<HowTo2>().transform.position.ToString());
		Assert.Equal(1, Pref("tutOver"));
		Engine.Tap(new Vector3(50, 600, 0));
		Engine.Frame();
		Assert.Equal(1, Pref("tutOver1"));

		// Once both flags are saved, a reload keeps both cards off screen.
		LoadHole();
		Engine.Frame();
		Assert.Equal(new Vector3(1000.5f, 0.5f, 0).ToString(), Only<HowTo1>().transform.position.ToString());
		Assert.Equal(new Vector3(1000.5f, 0.5f, 0).ToString(), Only<HowTo2>().transform.position.ToString());
	}

	[Fact]
	public void TheGameKeepsTheHoleTotalAndStoresTheHitsOnHolingOut()
	{
		PlayerPrefs.SetInt("isSkillz", 1);
		LoadHole();
		game holes = Tagged<game>("game");
		// With a par of 2 for hole index 1 and 5 strokes, one frame gives a running holeTotalScore
		// of 5 - 2 = 3. The hits are stored in holesHits only after holing out.
		holes.holes[1] = 2;
		game.noOfHits = 5;
		Engine.Frame();
		Assert.Equal(3, holes.holeTotalScore);
		Assert.Equal(0, holes.holesHits[1]);
		DropInHole();
		Assert.Equal(5, holes.holesHits[1]);
		Assert.Equal(3, holes.holesTotal[1]);
	}
}
