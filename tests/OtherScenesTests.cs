/*
 * Covers the scenes around a hole: level select, the main menu's course buttons, and small
 * components for state switching, idle animation and editor icons. LoadLevelSelect stores the
 * series under SelectSender, builds the level select scene, keeps its hole buttons in holes and
 * runs one frame so the selector has read the prefs. Stars reads one hole's three star sprites
 * from the flat stars array.
 */
using System.Linq;
using DynamicLoadingKit;
using UnityEngine;
using Xunit;

public class OtherScenesTests : Play
{
	/// <summary>
	/// The hole buttons of the last loaded level select, one per hole, in hole order.
	/// </summary>
	tk2dButton[] holes;

	GUILevel LoadLevelSelect(string series)
	{
		PlayerPrefs.SetString("SelectSender", series);
		holes = Scenes.LevelSelect();
		Engine.Frame();
		return Only<GUILevel>();
	}

	/// <summary>
	/// Holes are zero-based and take three entries each, so hole 2 maps to stars[6..8].
	/// </summary>
	static string[] Stars(GUILevel select, int hole) => select.stars.Skip(3 * hole).Take(3).Select(s => s.sprite).ToArray();

	[Fact]
	public void LevelSelectRatesEachHoleAgainstParAndLocksTheHoleAfterAnUnplayedOrFailedOne()
	{
		// Every hole has par 3, and a score of 0 means unplayed. 2 strokes earn three stars, 3
		// earn two, 4 earn one, and 5 or 0 earn none.
		for (int hole = 1; hole <= 8; hole++) PlayerPrefs.SetInt("Desert3_" + hole + "Par", 3);
		int[] scores = { 0, 2, 3, 4, 5, 0, 0, 5 };
		for (int hole = 0; hole < 8; hole++) PlayerPrefs.SetInt("Desert3_" + (hole + 1) + "Score", scores[hole]);
		GUILevel select = LoadLevelSelect("Desert3");
		Assert.Equal("Desert 3", select.seriesTitleMesh.shown);
		string c = "starCompleted", n = "starNotCompleted";
		Assert.Equal(new[] { n, n, n }, Stars(select, 0));
		Assert.Equal(new[] { c, c, c }, Stars(select, 1));
		Assert.Equal(new[] { c, c, n }, Stars(select, 2));
		Assert.Equal(new[] { c, n, n }, Stars(select, 3));
		Assert.Equal(new[] { n, n, n }, Stars(select, 4));
		Assert.Equal(new[] { n, n, n }, Stars(select, 7));
		// Entry i of locks, levels and textLevel stands for hole i + 2. It is locked (lock shown,
		// button off, text at alpha 0.2) when hole i + 1 is unplayed or earned no stars. For
		// example, hole 6 is locked after hole 5's 5 strokes.
		bool[] locked = { true, false, false, false, true, true, true };
		Assert.Equal(locked, select.locks.Select(l => l.activeSelf));
		Assert.Equal(locked, select.levels.Select(b => !b.enabled));
		Assert.Equal(locked, select.textLevel.Select(t => t.color.a == 0.2f));
		// Hole 1 is open though unplayed, and the failed hole 5 stays open to be replayed.
		Assert.Equal(new[] { true, false, true, true, true, false, false, false }, holes.Select(h => h.enabled));
	}

	[Fact]
	public void AnUnknownSeriesReadsKeysWithNoSeriesName()
	{
		// An unknown series reads keys prefixed with 0 and shows a title of " 0". A score of 2
		// against par 3 still earns three stars.
		PlayerPrefs.SetInt("0_1Score", 2);
		PlayerPrefs.SetInt("0_1Par", 3);
		GUILevel select = LoadLevelSelect("Moon9");
		Assert.Equal(" 0", select.seriesTitleMesh.shown);
		Assert.Equal(new[] { "starCompleted", "starCompleted", "starCompleted" }, Stars(select, 0));
	}

	[Fact]
	public void TheHintGoesRoundSixTexts()
	{
		// Each load shows a hint and moves HintNumber on by one. Starting from 5, the second load
		// shows the sixth text and the number wraps back to 1.
		PlayerPrefs.SetInt("HintNumber", 2);
		Assert.Equal("Hint: Use A Hole Pass to Automatically 3 star the hole!", LoadLevelSelect("River1").hintText.shown);
		Assert.Equal(3, PlayerPrefs.GetInt("HintNumber"));
		PlayerPrefs.SetInt("HintNumber", 5);
		Assert.Equal("Hint: Hole in One Holes Must be completed in just one shot!", LoadLevelSelect("River1").hintText.shown);
		Assert.Equal("Hint: Each Multiplayer Match Earns players 1 star", LoadLevelSelect("River1").hintText.shown);
		Assert.Equal(1, PlayerPrefs.GetInt("HintNumber"));
	}

	[Fact]
	public void NavigateButtonStartsTheHoleOfTheSeriesAsSinglePlay()
	{
		// Choosing hole 7 shows a Loading dialog, ends tournament mode, and stores levelNum 7 and
		// the series name. Beach4_7 loads on the next frame.
		PlayerPrefs.SetInt("isSkillz", 1);
		GUILevel select = LoadLevelSelect("Beach4");
		select.NavigateButton("7");
		Assert.Equal("Loading", EtceteraAndroid.progressDialog);
		Engine.Frame();
		Assert.Equal("Beach4_7", Application.loadedLevelName);
		Assert.Equal((7, 0, "Beach4"), (PlayerPrefs.GetInt("levelNum"), PlayerPrefs.GetInt("isSkillz"), PlayerPrefs.GetString("name1")));

		select = LoadLevelSelect("Beach4");
		Assert.Null(EtceteraAndroid.progressDialog);
		select.NavigateButton("12");
		Engine.Frame();
		Assert.Equal("Beach4_12", Application.loadedLevelName);
		Assert.Equal(7, PlayerPrefs.GetInt("levelNum"));

		int opened = Skillz.activitiesStarted;
		select = LoadLevelSelect("Beach4");
		select.Multiplayer();
		Assert.Equal(opened + 1, Skillz.activitiesStarted);
		select.PlaySelect();
		Engine.Frame();
		Assert.Equal("PlaySelect", Application.loadedLevelName);
	}

	[Fact]
	public void CourseEasyOnTheMainMenuLoadsEasyB2HalfASecondLater()
	{
		// On the main menu, ButtonUp on an object renamed CourseHard loads nothing. The same
		// object named CourseEasy loads EasyB2 after more than 0.4 s and within 0.6 s.
		Transform courseEasy = Scenes.MainMenu();
		Engine.Frame();
		GUIManager manager = Only<GUIManager>();
		Assert.Same(manager, GUIManager.Instance);
		courseEasy.gameObject.name = "CourseHard";
		manager.ButtonUp(courseEasy);
		Engine.Run(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		courseEasy.gameObject.name = "CourseEasy";
		manager.ButtonUp(courseEasy);
		Engine.Run(0.4f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("EasyB2", Application.loadedLevelName);
	}

	[Fact]
	public void StateSwitchersDeactivateAndActivateThroughTheKitsBaseTypes()
	{
		GameObject tree = new GameObject("tree");
		// The component switcher and the plain one each toggle activeSelf, whether they are called
		// through the mono base type or the plain base type.
		GameObjectStateSwitcherMonoBase component = new GameObject("kit").AddComponent<GameObjectStateSwitcher>();
		GameObjectStateSwitcherBase plain = new GameObjectStateSwitcherNonMono();
		component.DeactivateGameObject(tree);
		Assert.False(tree.activeSelf);
		plain.ActivateGameObject(tree);
		Assert.True(tree.activeSelf);
		plain.DeactivateGameObject(tree);
		component.ActivateGameObject(tree);
		Assert.True(tree.activeSelf);
	}

	[Fact]
	public void AnimationsPlayIdleAndLoopTheDefaultClip()
	{
		// selectanimation plays its clip named idle once. wrapmode sets the Animation to Loop and
		// plays a single clip.
		GameObject flag = new GameObject("flag");
		Animation idle = flag.AddComponent<Animation>();
		flag.AddComponent<selectanimation>();
		GameObject windmill = new GameObject("windmill");
		Animation spin = windmill.AddComponent<Animation>();
		windmill.AddComponent<wrapmode>();
		Engine.Frame();
		Assert.Equal(new[] { "idle" }, idle.played);
		Assert.Equal(WrapMode.Loop, spin.wrapMode);
		Assert.Single(spin.played);
	}

	[Fact]
	public void EditorIconsAreDrawnAtTheirObjects()
	{
		// Each gizmo draws its icon at its object's position. The pivot uses camcontrol.png at the
		// origin.
		gizmoscript tee = new GameObject("tee").AddComponent<gizmoscript>();
		tee.gizmoname = "tee.png";
		tee.transform.position = new Vector3(1, 2, 3);
		camPivot pivot = new GameObject("camControl").AddComponent<camPivot>();
		Gizmos.drawn.Clear();
		tee.OnDrawGizmos();
		pivot.OnDrawGizmos();
		Assert.Equal(new[] { "tee.png at (1.00, 2.00, 3.00)", "camcontrol.png at (0.00, 0.00, 0.00)" }, Gizmos.drawn);
	}
}
