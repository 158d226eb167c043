// The smallest scene the item, shop and gold jobs (C1-C4, D1-D5) run in: blank placeholders named and
// nested as the game's code finds them, the game's components, and the inspector values these jobs read.
// Each MonkeySceneManager panel field points at the panel it switches, and the objects it looks up by
// name (mianfeijinbi, zhifujiemian, moregame) sit inside those panels, so showing a panel twice works.
using System;
using System.Collections.Generic;
using UnityEngine;

static class ShopScene
{
	public const string Zui = "root/Main Camera/zui", Main = Zui + "/mainPanel", Items = Main + "/items";
	public const string Shop0Panel = Zui + "/shop0", Shop1Panel = Zui + "/shop1", Shop2Panel = Zui + "/shop2", Popup = Zui + "/jihuo";
	static readonly string[] Letters = { "A", "B", "C", "E" };
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	public static GameObject AnimalPrefab { get; private set; }

	/// <summary>The placeholder at a path, made with its parents when missing; it has a blank renderer
	/// unless it is the spear's animalRoot, whose renderers are the skewered animals.</summary>
	public static GameObject Obj(string path)
	{
		GameObject go;
		if (made.TryGetValue(path, out go)) return go;
		int cut = path.LastIndexOf('/');
		go = new GameObject(path.Substring(cut + 1));
		if (cut >= 0) go.transform.parent = Obj(path.Substring(0, cut)).transform;
		if (go.name != "animalRoot") go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		return made[path] = go;
	}

	public static T Get<T>(string path) where T : Component { return Obj(path).GetComponent<T>(); }
	public static Item Item(string letter) { return Get<Item>((letter == "D" ? Zui : Items) + "/_Item" + letter); }
	public static int Shown(string path) { return Get<numTexture>(path).NumInt; }

	static T Add<T>(string path) where T : Component { return Obj(path).AddComponent<T>(); }
	static void At(string path, float x, float y, float z = 0) { Obj(path).transform.position = new Vector3(x, y, z); }
	static Button3d Button(string path, float x, float y, string function = "")
	{
		At(path, x, y);
		Add<BoxCollider>(path);
		var b = Add<Button3d>(path);
		b.onClickFunction = function;
		return b;
	}

	static GameObject Prefab(string name, params string[] children)
	{
		var go = Engine.AsPrefab(new GameObject(name));
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		foreach (var c in children)
		{
			var child = new GameObject(c);
			child.transform.parent = go.transform;
			child.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		}
		return go;
	}

	/// <summary>Lays the scene out, lets the engine wake it (tweak runs before the Awakes, as inspector
	/// values would), and runs the first frame, which runs the Starts.</summary>
	public static void Load(Action tweak = null)
	{
		made.Clear();
		Engine.Load(() => { Build(); if (tweak != null) tweak(); });
		Engine.Step(1f / 30);
	}

	static void Build()
	{
		Add<MonkeySceneManager>("root"); Add<AudioSource>("root"); Add<App>("root"); Add<BackgroundSound>("root"); Add<MonkeyStoreGame>("root");
		Add<SceneManager>("root").m_SceneBigScene = Obj("root/BigScene");
		Add<TouchInput>("root");
		Obj("root/Main Camera").tag = "MainCamera";
		At("root/Main Camera", 0, 0, -10);
		Add<Camera>("root/Main Camera");
		foreach (var n in new[] { "temp", "men", "men1", "scenePanel", "bigSceneXingXings", "nikename" }) Obj(n);

		// The level being played: group 0, not a tutorial, won at spawn level 20.
		var level = Add<SceneInfo>("0-1");
		Obj("0-1/quan2");
		level.passLevel = 20; level.scoreList = new[] { 100, 200, 300 };

		// The round's HUD and items.
		foreach (var n in new[] { "gold", "Numcount2", "gameguanka/Num1s", "gameguanka/Num2s", "gameguanka/Num4s", "gameguanka/Num5s", "gamewuxian/Num3s", "gamewuxian/Num6s" })
			Add<numTexture>(Main + "/" + n);
		Add<Enlarge>(Main + "/Numcount2"); Add<Enlarge>(Main + "/gameguanka/Num1s");
		foreach (var n in new[] { "xiegang1", "xiegang2", "star0", "star1", "star2" }) Obj(Main + "/gameguanka/" + n);
		Add<AudioSource>(Main + "/RedBian");
		var items = Add<ItemManager>(Items);
		items.itemsObjects = new GameObject[4];
		var kinds = new[] { typeof(ItemRemoveTop), typeof(ItemRemoveLast), typeof(ItemRemoveAll), typeof(ItemRefresh), typeof(ItemTransposition) };
		for (int i = 0; i < kinds.Length; i++)
		{
			string letter = i < 4 ? Letters[i] : "D", path = (i < 4 ? Items : Zui) + "/_Item" + letter;
			Button(path, -6 + 2 * i, 4, "onClick");
			Add<numTexture>(path + "/quan2/New Text");
			Obj(Main + "/suo_Item" + letter);
			var item = (Item)Obj(path).AddComponent(kinds[i]);
			item.level = new[] { 15, 14, 13, 12, 11, 10 };
			item.upgradePrice = new[] { 100, 200, 300, 400, 500 };
			item.price = 100;
			if (i < 4) items.itemsObjects[i] = Obj(path);
		}
		// The swap item is none of the four that the code names; it sits outside mainPanel, whose
		// GO.visible would switch on the collider of its full-screen picking panel.
		At(Zui + "/_ItemD/panel", 0, 0, -5); Obj(Zui + "/_ItemD/panel").transform.localScale = new Vector3(20, 20, 1);
		Add<BoxCollider>(Zui + "/_ItemD/panel");
		Obj(Zui + "/_ItemD/mask");
		items.daojutexiao = Prefab("daojutexiao");
		items.daojutexiao.AddComponent<DaoJuJieSuo>();
		items.xulicao = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			var meter = items.xulicao[i] = Prefab("xulicao" + i, "q5", "q4", "q3", "q2", "q1", "w5");
			foreach (var q in new[] { "q5", "q4", "q3", "q2" })
			{
				meter.transform.Find(q).renderer.enabled = false;
				meter.transform.Find(q).gameObject.AddComponent<zhendonghua>();
			}
		}
		items.ma1 = new Material[6]; items.ma2 = new Material[6];
		for (int i = 0; i < 6; i++) { items.ma1[i] = new Material(); items.ma2[i] = new Material(); }

		// Menu, panels and the three shops.
		Button(Zui + "/startPanel/_wuxian", -6, -4);
		Obj(Zui + "/startPanel/moregame");
		Add<numTexture>(Zui + "/gameoverwin/jilv_text");
		foreach (var n in new[] { "pausePanel", "background", "renascencePanel/Di1", "renascencePanel/Di2", "chengjiubang/suoyouchengjiu", "paihangbang", "xinshouyindao" })
			Obj(Zui + "/" + n);
		Add<Shop0>(Shop0Panel);
		foreach (var n in new[] { "gold", "mianfeijinbi", "shou", "shou2" }) Obj(Shop0Panel + "/" + n);
		Add<numTexture>(Shop0Panel + "/gold"); Add<shanshuo>(Shop0Panel + "/shou"); Add<shanshuo>(Shop0Panel + "/shou2");
		Button(Shop0Panel + "/_Start", 4, 2);
		Button(Shop0Panel + "/_GotoShop1", 6, 2);
		for (int i = 0; i < 4; i++)
		{
			string row = Shop0Panel + "/Item" + Letters[i];
			Button(row + "/Buy", -6 + 2 * i, 2, "buy");
			Add<numTexture>(row + "/itemcount"); Add<numTexture>(row + "/shengjijinbi");
			foreach (var n in new[] { "suo", "chenghao", "G2", "daoju_shuoming" }) Obj(row + "/" + n);
		}
		var shop1 = Add<Shop1>(Shop1Panel);
		Add<numTexture>(Shop1Panel + "/gold");
		Button(Shop1Panel + "/Items/A/Buy", -6, 0, "buy");
		Obj(Shop1Panel + "/Items/A/Buy/liangkuang");
		var product = Add<ProductInfo>(Shop1Panel + "/Items/A/Buy");
		product.id = "com.cymenex.daojuA"; product.desc = "2000 gold"; product.price = "2";
		shop1.itemsTrans = Obj(Shop1Panel + "/Items"); shop1.monkeyMoneyTrans = Obj(Shop1Panel + "/zhifujiemian"); shop1.shopback = Obj(Shop1Panel + "/back");
		var shop2 = Obj(Shop2Panel).AddComponent<Shop2>();
		shop2.xingjikai = Prefab("xingjikai"); shop2.xingjiguan = Prefab("xingjiguan");
		shop2.upgradePrice = new[] { 100, 200, 300, 400, 500 };
		shop2.jilvdizeng = new[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f };
		Add<numTexture>(Shop2Panel + "/gold"); Obj(Shop2Panel + "/mianfeijinbi");
		for (int i = 0; i < 5; i++)
		{
			string row = Shop2Panel + "/_Items/Item" + (i < 4 ? Letters[i] : "F");
			Button(row + "/Upgrade", -6 + 2 * i, -2, i < 4 ? "UpgradeItem" : "UpgradeJilv");
			Obj(row + "/wenzi"); Obj(row + "/wenzi_shangxian");
			shop2.tsf[i] = Obj(row + "/stars").transform;
			shop2.tm[i] = Obj(row + "/price");
			Add<numTexture>(row + "/price");
		}

		// The purchase popup for endless mode and later level groups (D4), hidden until asked for.
		Add<jihuoGuanka>(Popup);
		Button(Popup + "/_jihuo", 4, -4);
		Button(Popup + "/_close", 6, -4);
		product = Add<ProductInfo>(Popup + "/_jihuo");
		product.id = "com.cymenex.jiesuo"; product.desc = "unlock"; product.price = "6";
		Obj(Popup).SetActiveRecursively(false);

		var gameUI = Add<GameUI>(Zui);
		gameUI.isFirstPlay = false;
		gameUI.xinshouyindao = Obj(Zui + "/xinshouyindao").transform;
		var ui = Add<Zoo6UI>(Zui);
		ui.banben = "guanka";
		ui.RedBian = Add<shanshuo>(Main + "/RedBian");

		// The spear, and the level's animal queues (in the game they come with the level's prefab).
		Add<AudioSource>("Pike"); Add<Pike>("Pike");
		Obj("Pike/pikeModel/attackPoint"); Obj("Pike/pikeModel/animalRoot"); Obj("Pike/pikePos");
		AnimalPrefab = Prefab("animal", "mainRigidBody");
		var body = AnimalPrefab.transform.Find("mainRigidBody").gameObject;
		body.AddComponent<Rigidbody>(); body.AddComponent<ConstantForce>(); body.AddComponent<BoxCollider>();
		AnimalPrefab.AddComponent<AudioSource>();
		var animal = AnimalPrefab.AddComponent<Animal>();
		animal.teamId = 1; animal.time = 1000;
		animal.tiaodou = new[] { new Texture() }; animal.zhengchang = new Texture(); animal.chuanzhong = new Texture();
		AnimalPrefab.AddComponent<RigidbodyActor>();
		At("scene", 0, 0, 1);
		for (int q = 0; q < 3; q++) At("scene/root/q" + q, -3 + 3 * q, 0, 1);
		var builder = Add<AnimalBuilder>("scene");
		builder.yMaxCount = 3;
		builder.infos = new[] { new AnimalBuilder.Info { animalPrefab = animal } };

		var zoo6 = Add<Zoo6>("root");
		zoo6.animalInfo.bloodPrefab = Prefab("blood");
		zoo6.animalInfo.mainRigidBodyLayerMask = 1 << 8;
		zoo6.currSceneInfo = level;

		var panels = Get<MonkeySceneManager>("root");
		panels.menuSceneObj = Obj(Zui + "/startPanel");
		panels.chengjiubangSceneObj = Obj(Zui + "/chengjiubang");
		panels.NormalSceneObj = Obj("scenePanel");
		panels.BigSceneXingXings = Obj("bigSceneXingXings");
		panels.NormalShopView_0_Obj = Obj(Shop0Panel);
		panels.NormalShopView_1_Obj = Obj(Shop1Panel);
		panels.NormalShopView_2_Obj = Obj(Shop2Panel);
		panels.MainSceneObj = Obj(Main);
		panels.RenaScencePanelObj = Obj(Zui + "/renascencePanel");
		panels.PausePanelObj = Obj(Zui + "/pausePanel");
		panels.ResultSceneObj = Obj(Zui + "/gameoverwin");
		panels.BoardObj = Obj(Zui + "/paihangbang");
		panels.ActiveGameObj = Obj(Popup);
		panels.NikeNameObj = Obj("nikename");
	}

	/// <summary>Taps the screen over a world point: a mouse press one frame, the release the next, which
	/// TouchInput turns into onTouchDown, onTouchUp and onTouchUpAsButton on the collider under it.</summary>
	public static void TapAt(Vector3 world)
	{
		Vector3 v = Camera.main.WorldToViewportPoint(world);
		Input.mousePosition = new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
		Input.SetMouseButton(0, true); Engine.Step(1f / 30);
		Input.SetMouseButton(0, false); Engine.Step(1f / 30);
	}
	public static void Tap(string path) { TapAt(Obj(path).transform.position); }

	/// <summary>Opens Shop0 as choosing a level does: Zoo6UI.onScene shows the shop's view, then
	/// App.play reaches Zoo6.onPlay, which calls Zoo6UI.gotoShop0.</summary>
	public static void OpenShop0()
	{
		MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
		MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_0();
		App.singleton.play();
	}

	/// <summary>Puts a round on as Shop0.on_Start with Zoo6.startGame, or Zoo6UI.onStartWuXian with
	/// Zoo6.InfiniteStartGame, do, without the level's prefab, music and tutorials: the HUD shows, the App
	/// plays, the queues fill and the spear is ready.</summary>
	public static void StartRound()
	{
		MonkeySceneManager.G_MonkeySceneManager.ShowGameScene_A(false, false);
		App.singleton.play();
		GO.visible(Obj(Main), true);
		AnimalBuilder.singleton.begin();
		Pike.singleton.begin();
		Engine.Step(1f / 30);
	}

	/// <summary>Puts n new animals on the spear as thrusts do (Pike.onUpdate): each goes in at the
	/// bottom and pushes the others up. Returns them bottom last.</summary>
	public static List<Animal> Skewer(int n)
	{
		var list = new List<Animal>();
		for (int i = 0; i < n; i++)
		{
			var a = (UnityEngine.Object.Instantiate(AnimalPrefab) as GameObject).GetComponent<Animal>();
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
		var queues = new List<Animal>[3];
		for (int q = 0; q < 3; q++)
		{
			queues[q] = new List<Animal>(Obj("scene/root/q" + q).GetComponentsInChildren<Animal>());
			queues[q].Sort((a, b) => a.transform.position.y.CompareTo(b.transform.position.y));
		}
		return queues;
	}
}
