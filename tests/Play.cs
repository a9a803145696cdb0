// What every test starts from: an empty engine and empty prefs, and the example's scene loaders.
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		game.isInHole = false;
		AppStore.pays = false;
	}

	protected static T Tagged<T>(string tag) where T : Component => (T)GameObject.FindWithTag(tag).GetComponent(typeof(T));
	protected static T Only<T>() where T : Object => (T)Object.FindObjectOfType(typeof(T));
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	protected static GUIController Gui => Tagged<GUIController>("GUIController");
	protected static ballControl Ball => Tagged<ballControl>("ball");

	protected static GUIController LoadHole(string level = "Desert3_5", int par = 3)
	{
		Scenes.Hole(level, par);
		Engine.Frame();
		return Gui;
	}

	/// <summary>Presses hit, lets the meter run, presses again and waits for the ball to rest.</summary>
	protected static void Shoot(float seconds = 1)
	{
		Gui.hitButton();
		Engine.Run(seconds);
		Gui.hitButton();
		Engine.Run(0.2f);
		while (!Ball.CheckSpeed()) Engine.Frame();
	}

	protected static void DropInHole()
	{
		Only<triggercontrol>().OnTriggerEnter((Collider)Ball.GetComponent(typeof(Collider)));
		Engine.Run(3);
	}
}
