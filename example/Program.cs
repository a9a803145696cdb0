// Plays as a player would: a hole of the Desert 3 series, then its level select and the main menu.
using System;
using UnityEngine;

public static class Program
{
	static T Find<T>(string tag) where T : Component => (T)GameObject.FindWithTag(tag).GetComponent(typeof(T));

	public static void Main()
	{
		// The series the player picked on the screen before the level select.
		PlayerPrefs.SetString("SelectSender", "Desert3");
		PlayerPrefs.SetString("name1", "Desert3");
		PlayerPrefs.SetInt("levelNum", 1);

		Scenes.Hole("Desert3_1", 3);
		Engine.Frame();
		GUIController gui = Find<GUIController>("GUIController");
		Rigidbody ball = Find<Rigidbody>("ball");

		// Aim a little to the right, then press hit, and a second later press hit again.
		Find<Joystick>("tPad").position = new Vector2(0.3f, 0);
		Engine.Run(0.5f);
		Find<Joystick>("tPad").position = new Vector2(0, 0);
		gui.hitButton();
		Engine.Run(1);
		Console.WriteLine($"Power at the second press: {ballControl.hitPower:F1}");
		gui.hitButton();
		Engine.Frame();
		while (!Find<ballControl>("ball").CheckSpeed()) Engine.Frame();
		Engine.Frame();
		Console.WriteLine($"The ball rests at {ball.transform.position} after {game.noOfHits} stroke(s)");

		// The ball drops into the hole.
		((triggercontrol)UnityEngine.Object.FindObjectOfType(typeof(triggercontrol))).OnTriggerEnter((Collider)ball.GetComponent(typeof(Collider)));
		Engine.Run(3);
		Console.Write("Stars:");
		foreach (tk2dSprite star in gui.finishStarSprites) Console.Write(" " + star.sprite);
		Console.WriteLine($"; \"{gui.earnedText.shown}\"; best score {PlayerPrefs.GetInt("Desert3_1Score")}; totalStars {PlayerPrefs.GetInt("totalStars")}");

		tk2dButton[] holes = Scenes.LevelSelect();
		Engine.Frame();
		GUILevel select = (GUILevel)UnityEngine.Object.FindObjectOfType(typeof(GUILevel));
		Console.WriteLine($"Level select: {select.seriesTitleMesh.shown}; {select.hintText.shown}");
		for (int hole = 0; hole < 8; hole++)
		{
			string locked = holes[hole].enabled ? "open" : "locked";
			Console.WriteLine($"  hole {hole + 1}: {select.stars[3 * hole].sprite} {select.stars[3 * hole + 1].sprite} {select.stars[3 * hole + 2].sprite}, {locked}");
		}

		Transform courseEasy = Scenes.MainMenu();
		Engine.Frame();
		GUIManager.Instance.ButtonUp(courseEasy);
		Engine.Run(0.6f);
		Console.WriteLine("Main menu: CourseEasy loads " + Application.loadedLevelName);
	}
}
