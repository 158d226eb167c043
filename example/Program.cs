// The start: does the engine's part for the game (lays out the scene, runs the frames) and plays a
// level round as a player would, through TouchInput taps, printing what each step changed.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sets the save folder and the random seed, builds the scene with Zoo6Scene.Load, then moves
/// through menu, map and shop by taps and through the round by lane thrusts, printing a Show line
/// after each step. After Engine.Quit it reports the save folder's files, three saved values and
/// every script error Engine collected, and that error list alone decides the exit code.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Debug.enabled = false;
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "save");
		Console.WriteLine("save folder: " + Application.persistentDataPath + (File.Exists(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")) ? " (a saved game)" : " (first run)"));
		// The first argument, if given, is the seed (int.Parse throws on a non-number); with no
		// argument the seed is 2.
		UnityEngine.Random.InitState(args.Length > 0 ? int.Parse(args[0]) : 2);
		Zoo6Scene.Load();
		Frames(3);
		Show("boot");

		Zoo6Scene.Tap("root/Main Camera/zui/startPanel/_start");
		Show("menu start: the level map");
		Zoo6Scene.Tap("root/Main Camera/zui/scenePanel/BigScene/0/0-1");
		Show("pick level 0-1: the item shop");
		Zoo6Scene.Tap("root/Main Camera/zui/shop0/_Start");
		Show("start the round");

		string[] lanes = { "button1", "button3", "button5" };
		// Up to 60 thrusts, stopping as soon as App.str is no longer game; the lanes cycle, so
		// thrust 3 uses button1 again.
		for (int thrust = 0; thrust < 60 && App.str == "game"; thrust++)
		{
			Zoo6Scene.Thrust("game/PikeInput/" + lanes[thrust % 3]);
			Show("thrust in " + lanes[thrust % 3]);
		}
		Show("round over");
		Engine.Quit();
		Console.WriteLine("saved files: " + string.Join(", ", Directory.GetFiles(Application.persistentDataPath).Select(Path.GetFileName).OrderBy(f => f)));
		Console.WriteLine("level 0-2 unlocked: " + PlayerPrefs.GetString("guanka0-2") + ", stars of 0-1: " + PlayerPrefs.GetInt("s00-1") + ", best score: " + PlayerPrefs.GetInt("score"));
		foreach (var e in Engine.errors) Console.WriteLine("script error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace);
		return Engine.errors.Count == 0 ? 0 : 1;
	}

	static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Step(1f / 30); }

	/// <summary>
	/// A missing AnimalBuilder or current level prints 0, and items lists each info.count in
	/// itemsObjects order.
	/// </summary>
	static void Show(string step)
	{
		var zoo6 = Zoo6.singleton;
		var level = zoo6.currSceneInfo;
		Console.WriteLine(string.Format("{0,-34} screen={1,-6} score={2,-4} level={3,-3} stars={4} gold={5} items=[{6}] spear={7}",
			step, App.str, zoo6.score, AnimalBuilder.singleton ? AnimalBuilder.singleton.level : 0, level ? level.starCount : 0,
			ItemManager.singleton.gold,
			string.Join(",", ItemManager.singleton.itemsObjects.Select(g => g.GetComponent<Item>().info.count)),
			Pike.singleton.animalRoot.childCount));
	}
}
