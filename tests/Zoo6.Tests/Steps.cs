// Steps the item, shop, progress and saving jobs take in the example's scene (Zoo6Scene).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Steps
{
	public const string Zui = "root/Main Camera/zui", Main = Zui + "/mainPanel", Items = Main + "/items", Popup = Zui + "/jihuo",
		Shop0Panel = Zui + "/shop0", Shop1Panel = Zui + "/shop1", Shop2Panel = Zui + "/shop2",
		Level1 = Zui + "/scenePanel/BigScene/0/0-1", Level2 = Zui + "/scenePanel/BigScene/0/0-2", Endless = Zui + "/startPanel/_wuxian";

	/// <summary>Boots the scene and runs the Starts; unless firstRun, on a saved game, which the first run would wipe.</summary>
	public static void Load(bool firstRun = false)
	{
		if (!firstRun) PlayerPrefs.SetString("firstPlay", "false");
		Zoo6Scene.Load();
		Engine.Step(1f / 30);
	}

	/// <summary>Closes the game and opens it again on the same saved data; the script errors so far are kept.</summary>
	public static void Restart(bool firstRun = false)
	{
		Engine.Quit();
		var errors = Engine.errors.ToList();
		Engine.Reset();
		Engine.errors.AddRange(errors);
		Game.ResetStatics();
		Load(firstRun);
	}

	public static T Get<T>(string path) where T : Component { return Zoo6Scene.Get<T>(path); }
	public static GameObject Obj(string path) { return Zoo6Scene.Obj(path); }
	public static void Tap(string path) { Zoo6Scene.Tap(path); }
	public static void TapAt(Vector3 world) { Zoo6Scene.TapAt(world); }
	public static int Shown(string path) { return Get<numTexture>(path).NumInt; }
	public static Item Item(string letter) { return Get<Item>((letter == "D" ? Zui : Items) + "/_Item" + letter); }


	/// <summary>Menu start, then a level on the map: its item shop opens.</summary>
	public static void OpenShop0(string level = Level1)
	{
		Tap(Zui + "/startPanel/_start");
		Tap(level);
	}

	/// <summary>A round of level 0-1 from its item shop, its queues filled.</summary>
	public static void StartRound()
	{
		OpenShop0();
		Tap(Shop0Panel + "/_Start");
		for (int i = 0; i < 30; i++) Engine.Step(1f / 30);
	}

	/// <summary>Puts n new animals on the spear as thrusts do (Pike.onUpdate): each goes in at the
	/// bottom and pushes the others up. Returns them bottom last.</summary>
	public static List<Animal> Skewer(int n)
	{
		var list = new List<Animal>();
		for (int i = 0; i < n; i++)
		{
			var a = (Object.Instantiate(Obj("prefabs/animal1")) as GameObject).GetComponent<Animal>();
			a.transform.parent = Pike.singleton.animalRoot;
			a.transform.localPosition = new Vector3(0, 0, -0.1f);
			Pike.singleton.updateAnimalPos();
			list.Add(a);
		}
		return list;
	}

	/// <summary>The animals in each queue of the level, lowest first.</summary>
	public static List<Animal>[] Queues()
	{
		return Enumerable.Range(1, 3).Select(q => AnimalBuilder.singleton.transform.Find("root/q" + q).GetComponentsInChildren<Animal>()
			.OrderBy(a => a.transform.position.y).ToList()).ToArray();
	}
}
