using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>The smallest game scene the progress and saving jobs run in, named as the game's code finds
/// its objects: the menu, the level map (group "0" with levels 0-1 and 0-2; group "1" a prefab the map
/// clones), the result and revive panels, the item bar, the upgrade shop, one achievement of each kind,
/// the charts board and the leaderboard. Inspector fields Unity would fill are set by hand.</summary>
public class ProgressScene
{
	public Transform zui;
	public SceneInfo level1, level2, endless;
	public Leaderboards leaderboards;

	public static ProgressScene Load(bool firstRun = false)
	{
		var s = new ProgressScene();
		Engine.Load(() => s.Build(firstRun));
		Engine.Step(1f / 30); // the Starts
		return s;
	}

	/// <summary>Closes the game and opens it again on the same saved data: a new scene, statics reset
	/// as in Game; the script errors so far are kept.</summary>
	public static ProgressScene Restart(bool firstRun = false)
	{
		Engine.Quit();
		var errors = Engine.errors.ToList();
		Engine.Reset();
		Engine.errors.AddRange(errors);
		Game.ResetStatics();
		return Load(firstRun);
	}

	/// <summary>A tap on a 3D button, as TouchInput delivers it.</summary>
	public Transform Press(string path)
	{
		var b = zui.Find(path);
		b.SendMessage("onTouchUpAsButton", new Touch());
		return b;
	}

	public T Get<T>(string path) where T : Component { return zui.Find(path).GetComponent<T>(); }

	static GameObject Go(string path, Transform parent = null)
	{
		foreach (var part in path.Split('/'))
		{
			var next = parent != null ? parent.Find(part) : null;
			if (next == null)
			{
				next = new GameObject(part).transform;
				if (parent != null) next.parent = parent;
			}
			parent = next;
		}
		return parent.gameObject;
	}
	static GameObject Shown(string path, Transform parent = null)
	{
		var go = Go(path, parent);
		go.AddComponent<MeshRenderer>();
		return go;
	}
	static numTexture Num(string path, Transform parent)
	{
		var n = Go(path, parent).AddComponent<numTexture>();
		n.NumObjArray = new GameObject[0];
		return n;
	}
	static void Button(string path, Transform parent, string function = null)
	{
		var go = Shown(path, parent);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Button3d>().onClickFunction = function;
	}
	static GameObject Prefab(string name, params string[] children)
	{
		var go = Shown(name);
		foreach (var c in children) Shown(c, go.transform);
		return Engine.AsPrefab(go);
	}
	static void Achievement<T>(Transform list, string name, int jiangli, Action<T> set) where T : AchievementBase
	{
		var go = Shown(name, list);
		go.AddComponent<MeshFilter>();
		Shown("chengjiubang_guan", go.transform);
		var a = go.AddComponent<T>();
		a.chuanbaHDName = "zoo6HD." + name;
		typeof(T).GetField("jiangli").SetValue(a, jiangli);
		set(a);
	}

	/// <summary>A level group: its levels are named "&lt;group&gt;-&lt;n&gt;" with zero-based guankaid.</summary>
	static GameObject Group(string name, Transform parent, int levels)
	{
		var g = Shown(name, parent);
		for (int i = 1; i <= levels; i++)
		{
			var l = Shown(name + "-" + i, g.transform);
			Shown("quan2", l.transform);
			Go("xingxings", l.transform);
			var s = l.AddComponent<SceneInfo>();
			s.info2 = new SceneInfo.Info { guankaid = i - 1 };
			s.scoreList = new[] { 100, 200, 300 };
		}
		return g;
	}

	void Build(bool firstRun)
	{
		var app = new GameObject("App");
		app.AddComponent<AudioSource>();
		app.AddComponent<App>().listeners = new List<GameObject>();

		var root = Go("root");
		var cam = Go("Main Camera", root.transform);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<UIManager>();
		zui = Go("zui", cam.transform).transform;

		Go("temp"); Go("men"); Go("men1"); Go("jiesuochengjiu");
		var bigSceneXingXings = Shown("bigSceneXingXings");
		var door = Go("guanmen");
		door.AddComponent<Animation>();
		door.AddComponent<AudioSource>();

		var msm = new GameObject("MonkeySceneManager").AddComponent<MonkeySceneManager>();
		new GameObject("MonkeyStoreGame").AddComponent<MonkeyStoreGame>();
		new GameObject("BackgroundSound").AddComponent<BackgroundSound>();

		// the round's panel first: ItemManager reads the items before the big level gives one
		var main = Go("mainPanel", zui).transform;
		foreach (var n in new[] { "gameguanka/Num1s", "gameguanka/Num2s", "gameguanka/Num4s", "gameguanka/Num5s", "gamewuxian/Num3s", "gamewuxian/Num6s", "gold" })
			Num(n, main);
		Num("Numcount1", main);
		Num("Numcount2", main).gameObject.AddComponent<Enlarge>();
		main.Find("gameguanka/Num1s").gameObject.AddComponent<Enlarge>();
		foreach (var n in new[] { "gameguanka/xiegang1", "gameguanka/xiegang2", "suo_ItemA", "suo_ItemB", "suo_ItemC", "suo_ItemE" }) Shown(n, main);
		var redBian = Shown("RedBian", main);
		redBian.AddComponent<AudioSource>();
		var red = redBian.AddComponent<shanshuo>();
		var items = Go("items", main);
		var itemList = new List<GameObject>();
		foreach (var n in new[] { "_ItemA", "_ItemB", "_ItemC", "_ItemE" })
		{
			var it = Shown(n, items.transform);
			Num("quan2/New Text", it.transform);
			var item = it.AddComponent<Item>();
			item.info = new Item.Info();
			item.level = new[] { 10, 10, 10, 10, 10, 10 };
			item.upgradePrice = new[] { 100, 100, 100, 100, 100 };
			itemList.Add(it);
		}
		items.AddComponent<ItemManager>().itemsObjects = itemList.ToArray();

		// the map: scenePanel holds SceneManager, BigScene (Move) and the groups
		var scenePanel = Go("scenePanel", zui).transform;
		var sm = scenePanel.gameObject.AddComponent<SceneManager>();
		var bigScene = Go("BigScene", scenePanel).transform;
		sm.m_SceneBigScene = bigScene.gameObject;
		sm.xingxingObj = Prefab("xingxing");
		var group0 = Group("0", bigScene, 2);
		var group1 = Engine.AsPrefab(Group("1", null, 2));
		var big0 = group0.AddComponent<BigSceneInfo>();
		big0.iskey = true;
		big0.daojuname = "_ItemA";
		group1.AddComponent<BigSceneInfo>();
		level1 = group0.transform.Find("0-1").GetComponent<SceneInfo>();
		level2 = group0.transform.Find("0-2").GetComponent<SceneInfo>();
		level1.info2.iskey = true;
		foreach (var x in new[] { "X0", "X1", "X12", "Scene1" }) Go(x, scenePanel);
		Num("guankaming", scenePanel);
		var move = bigScene.gameObject.AddComponent<Move>();
		move.bigSceneXingxing = Go("xingxing", bigScene).transform;
		move.tsf = new[] { Go("t0", scenePanel).transform, Go("t1", scenePanel).transform, Go("t2", scenePanel).transform };
		move.gobj = new[] { group0, group1 };
		move.speed = 100;
		msm.m_BigSceneObjs = new[] { group0, group1 };
		// the map's frame, shown and hidden with the map; not an ancestor of the groups, which must stay
		// active in hierarchy while a round runs: updateIskey collects a group's levels then
		msm.NormalSceneObj = Go("NormalScene");
		msm.BigSceneXingXings = bigSceneXingXings;

		var zoo6 = new GameObject("Zoo6");
		var z = zoo6.AddComponent<Zoo6>();
		z.animalInfo = new Animal.Info { bloodPrefab = Prefab("blood") };
		z.sceneInfoInfo = new SceneInfo.Info { offset = Vector3.right };
		z.formulaInfo = new Formula.FormulaInfo { killScore = new[] { 1, 2, 3 } };
		var pike = Go("Pike", zoo6.transform);
		Go("pikeModel/attackPoint", pike.transform);
		Go("pikeModel/animalRoot", pike.transform);
		pike.AddComponent<AudioSource>();
		pike.AddComponent<Pike>();
		var builder = Go("scene", zoo6.transform);
		Go("root", builder.transform);
		builder.AddComponent<AnimalBuilder>().infos = new AnimalBuilder.Info[0];

		// the menu
		var start = Go("startPanel", zui).transform;
		Go("moregame", start);
		foreach (var b in new[] { "_start", "_Board", "_leaderboard", "_fenxiang", "_shareQQkongjian", "_shareQQWeibo", "_shareWeibo" })
			Button(b, start);
		endless = Shown("_wuxian", start).AddComponent<SceneInfo>();
		endless.passLevel = -1;
		endless.info2 = new SceneInfo.Info();

		// the result panel
		var over = Go("gameoverwin", zui).transform;
		foreach (var n in new[] { "jilv_text", "jiangli_text", "jilv_chengjiulevel", "jilv_chengjiuscore", "jilv_score", "zongji_text", "zongji2_text" })
			Num(n, over);
		foreach (var n in new[] { "shibai", "JieSuan", "ssss/guoguanjiangli", "ssss/fuhuoxiaohao", "zhuganman" }) Shown(n, over);
		Button("chenggong_shibai/_nextScene", over);
		Button("_restart", over);
		Go("chenggong_shibai/shengli3", over).AddComponent<Animation>();
		var stars = Go("xingxings", over);
		var slots = Enumerable.Range(1, 5).Select(i => Go("xingxingshengchengdian" + i, stars.transform).transform).ToArray();
		var fly = Prefab("xingxing");
		fly.AddComponent<AudioSource>();
		var show = stars.AddComponent<showxingxing>();
		show.xingxing = fly;
		show.yanhua = Prefab("yanhua");
		show.pos = new[] { slots[3], slots[0], slots[4], slots[1], slots[2] };
		show.speed = -1;

		// the revive panel
		var revive = Go("renascencePanel", zui).transform;
		foreach (var n in new[] { "Di1/gold", "Di1/gaingoldtext", "Di1/goldcountext" }) Num(n, revive);
		Button("Di1/_Yes", revive);
		Shown("Di2", revive);

		// the achievement board, one achievement of each kind
		var ach = Go("chengjiubang", zui).transform;
		var list = Go("suoyouchengjiu", ach).transform;
		Achievement<ScoreAchievement>(list, "defen", 2, a => a.score = 100);
		Achievement<LianJiAchievement>(list, "lianji", 3, a => a.lianjishu = 2);
		Achievement<GoldAchievement>(list, "jinbi", 4, a => a.gold = 2000);
		Achievement<fuHuoAchievement>(list, "fuhuo", 5, a => a.fuhuo = 1);
		Achievement<SceneAchievement>(list, "xinshouyindao", 6, a => { });
		Achievement<ItemAchievement>(list, "daoju", 7, a => a.level = 1);
		var acc = ach.gameObject.AddComponent<Accomplishments>();
		acc.chengjiu = Prefab("badge", "chengjiu");
		acc.chengjiu.transform.Find("chengjiu").gameObject.AddComponent<MeshFilter>();
		acc.ma1 = new Material { name = "locked" };
		acc.ma2 = new Material { name = "open" };

		// the charts board
		var board = Go("paihangbang", zui).transform;
		foreach (var b in new[] { "phb_shijiekuang/_worldBoardGuanKaScore", "phb_shijiekuang/_worldBoardLayer", "phb_shijiekuang/_worldBoardScore",
			"phb_bendikuang/_localBoardLayer", "phb_bendikuang/_localBoardScore", "_worldBoard", "_localBoard", "_changeNameBT",
			"nikename_ui/_changename", "nikename_ui/_cancelname" })
			Button(b, board);
		Go("lists", board);
		board.gameObject.AddComponent<ChartsBoard>();

		// the shops: gold figures, and the upgrade shop's rows with their upgrade buttons
		foreach (var n in new[] { "shop0/gold", "shop1/gold" }) Num(n, zui);
		Go("shop0/mianfeijinbi", zui); Go("shop1/zhifujiemian", zui); Go("shop2/mianfeijinbi", zui);
		var shop2 = Go("shop2", zui).transform;
		Num("gold", shop2);
		var tm = new List<GameObject>();
		var tsf = new List<Transform>();
		foreach (var n in new[] { "ItemA", "ItemB", "ItemC", "ItemE", "ItemF" })
		{
			var row = Go("_Items/" + n, shop2).transform;
			Shown("wenzi", row); Shown("wenzi_shangxian", row);
			tm.Add(Num("price", row).gameObject);
			tsf.Add(Go("stars", row).transform);
			Button("_Upgrade", row, n == "ItemF" ? "UpgradeJilv" : "UpgradeItem");
		}
		var s2 = shop2.gameObject.AddComponent<Shop2>();
		s2.xingjikai = Prefab("xingjikai");
		s2.xingjiguan = Prefab("xingjiguan");
		s2.tm = tm.ToArray();
		s2.tsf = tsf.ToArray();
		s2.upgradePrice = new[] { 100, 100, 100, 100, 100 };
		s2.jilvdizeng = new[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f };

		// the leaderboard panel
		var lb = new GameObject("leaderboards");
		Go("bar", lb.transform).AddComponent<ItemsBar3d>().offset = Vector3.down;
		leaderboards = lb.AddComponent<Leaderboards>();
		leaderboards.leaderboardPrefab = Prefab("row");
		foreach (var n in new[] { "name", "score" }) Go(n, leaderboards.leaderboardPrefab.transform).AddComponent<TextMesh>();
		leaderboards.maxCount = 3;

		foreach (var n in new[] { "pausePanel", "background", "xinshouyindao" }) Shown(n, zui);
		zui.gameObject.AddComponent<Zoo6UI>().RedBian = red;
		var ui = zui.gameObject.AddComponent<GameUI>();
		ui.xinshouyindao = zui.Find("xinshouyindao");
		ui.leaderboardPanel = lb.transform;
		ui.isFirstPlay = firstRun;

		msm.menuSceneObj = start.gameObject;
		msm.chengjiubangSceneObj = ach.gameObject;
		msm.NormalShopView_0_Obj = zui.Find("shop0").gameObject;
		msm.NormalShopView_1_Obj = zui.Find("shop1").gameObject;
		msm.NormalShopView_2_Obj = shop2.gameObject;
		msm.MainSceneObj = main.gameObject;
		msm.RenaScencePanelObj = revive.gameObject;
		msm.PausePanelObj = zui.Find("pausePanel").gameObject;
		msm.ResultSceneObj = over.gameObject;
		msm.BoardObj = board.gameObject;
	}
}
