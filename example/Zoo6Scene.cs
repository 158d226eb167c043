// The host's part of the scene: Unity would load the game's scene; here its objects are laid out as
// blank placeholders, named as the game's code finds them, with the game's components and the
// inspector values a round needs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Zoo6Scene
{
	// "path: Component, Component". Awakes run in this order once the whole scene stands.
	static readonly string[] Layout = {
		"root: MonkeySceneManager, UIManager",
		"game: App, AudioSource",
		"root/Main Camera: Camera",
		"root/Main Camera/zui@0,0",
		"root/Main Camera/zui/mainPanel/items: ItemManager",
		"root/Main Camera/zui/mainPanel/items/_ItemA@-7,4: ItemRemoveTop, Button3d",
		"root/Main Camera/zui/mainPanel/items/_ItemB@-5.5,4: ItemRemoveLast, Button3d",
		"root/Main Camera/zui/mainPanel/items/_ItemC@-4,4: ItemRemoveAll, Button3d",
		"root/Main Camera/zui/mainPanel/items/_ItemE@-2.5,4: ItemRefresh, Button3d",
		// the swap item sits outside mainPanel, whose showing would switch on its full-screen picking panel
		"root/Main Camera/zui/_ItemD@4,4: ItemTransposition, Button3d", "root/Main Camera/zui/_ItemD/quan2/New Text: numTexture",
		"root/Main Camera/zui/_ItemD/panel: BoxCollider", "root/Main Camera/zui/_ItemD/mask", "root/Main Camera/zui/mainPanel/suo_ItemD",
		"root/Main Camera/zui/mainPanel/items/_ItemA/quan2/New Text: numTexture",
		"root/Main Camera/zui/mainPanel/items/_ItemB/quan2/New Text: numTexture",
		"root/Main Camera/zui/mainPanel/items/_ItemC/quan2/New Text: numTexture",
		"root/Main Camera/zui/mainPanel/items/_ItemE/quan2/New Text: numTexture",
		"root/Main Camera/zui/mainPanel/suo_ItemA", "root/Main Camera/zui/mainPanel/suo_ItemB",
		"root/Main Camera/zui/mainPanel/suo_ItemC", "root/Main Camera/zui/mainPanel/suo_ItemE",
		"root/Main Camera/zui/mainPanel/Numcount1: numTexture", "root/Main Camera/zui/mainPanel/Numcount2: numTexture, Enlarge",
		"root/Main Camera/zui/mainPanel/RedBian: shanshuo, AudioSource", "root/Main Camera/zui/mainPanel/shou4: shanshuo",
		"root/Main Camera/zui/mainPanel/gameguanka/xiegang1",
		"root/Main Camera/zui/mainPanel/gold: numTexture",
		"root/Main Camera/zui/mainPanel/gameguanka/Num1s: numTexture, Enlarge",
		"root/Main Camera/zui/mainPanel/gameguanka/Num2s: numTexture",
		"root/Main Camera/zui/mainPanel/gameguanka/Num4s: numTexture",
		"root/Main Camera/zui/mainPanel/gameguanka/Num5s: numTexture",
		"root/Main Camera/zui/mainPanel/gameguanka/xiegang2",
		"root/Main Camera/zui/mainPanel/gameguanka/star0/xingxing3", "root/Main Camera/zui/mainPanel/gameguanka/star1/xingxing3",
		"root/Main Camera/zui/mainPanel/gameguanka/star2/xingxing3",
		"root/Main Camera/zui/mainPanel/gamewuxian/Num3s: numTexture",
		"root/Main Camera/zui/mainPanel/gamewuxian/Num6s: numTexture",
		"root/Main Camera/zui/mainPanel/Dicount: RandomBackGround",
		"root/Main Camera/zui/mainPanel/G2",
		"root/Main Camera/zui/mainPanel/_Zoo4pause@6,4: Button3d",
		"root/Main Camera/zui/startPanel/_start@0,-2: Button3d",
		"root/Main Camera/zui/startPanel/moregame",
		"root/Main Camera/zui/gameoverwin/jilv_text: numTexture",
		"root/Main Camera/zui/gameoverwin/jiangli_text: numTexture",
		"root/Main Camera/zui/gameoverwin/zongji_text: numTexture",
		"root/Main Camera/zui/gameoverwin/jilv_chengjiulevel: numTexture", "root/Main Camera/zui/gameoverwin/jilv_chengjiuscore: numTexture",
		"root/Main Camera/zui/gameoverwin/jilv_score: numTexture",
		"root/Main Camera/zui/gameoverwin/zongji2_text: numTexture",
		"root/Main Camera/zui/gameoverwin/chenggong_shibai/shengli3: Animation",
		"root/Main Camera/zui/gameoverwin/chenggong_shibai/_nextScene@-2,-3: Button3d",
		"root/Main Camera/zui/gameoverwin/_restart@2,-3: Button3d", "root/Main Camera/zui/gameoverwin/shibai",
		"root/Main Camera/zui/gameoverwin/_BackMenu@-5,-3: Button3d", "root/Main Camera/zui/gameoverwin/_gotoScenePanle@5,-3: Button3d",
		"root/Main Camera/zui/gameoverwin/JieSuan", "root/Main Camera/zui/gameoverwin/zhuganman",
		"root/Main Camera/zui/gameoverwin/ssss/guoguanjiangli", "root/Main Camera/zui/gameoverwin/ssss/fuhuoxiaohao",
		"root/Main Camera/zui/gameoverwin/xingxings/xingxingshengchengdian1", "root/Main Camera/zui/gameoverwin/xingxings/xingxingshengchengdian2",
		"root/Main Camera/zui/gameoverwin/xingxings/xingxingshengchengdian3", "root/Main Camera/zui/gameoverwin/xingxings/xingxingshengchengdian4",
		"root/Main Camera/zui/gameoverwin/xingxings/xingxingshengchengdian5",
		"root/Main Camera/zui/gameoverwin/xingxings: showxingxing",
		"root/Main Camera/zui/pausePanel",
		"root/Main Camera/zui/pausePanel/_resume@5,1: Button3d", "root/Main Camera/zui/pausePanel/_gotoMenu@5,-1: Button3d",
		"root/Main Camera/zui/background",
		"root/Main Camera/zui/renascencePanel/Di1/gaingoldtext: numTexture",
		"root/Main Camera/zui/renascencePanel/Di1/gold: numTexture",
		"root/Main Camera/zui/renascencePanel/Di1/goldcountext: numTexture",
		"root/Main Camera/zui/renascencePanel/Di2",
		"root/Main Camera/zui/renascencePanel/_Yes@-1.5,-3: Button3d", "root/Main Camera/zui/renascencePanel/_No@1.5,-3: Button3d",
		// the achievement board, one achievement of each kind; the charts board; the leaderboard
		"root/Main Camera/zui/chengjiubang/suoyouchengjiu/defen: ScoreAchievement, MeshFilter",
		"root/Main Camera/zui/chengjiubang/suoyouchengjiu/lianji: LianJiAchievement, MeshFilter",
		"root/Main Camera/zui/chengjiubang/suoyouchengjiu/jinbi: GoldAchievement, MeshFilter",
		"root/Main Camera/zui/chengjiubang/suoyouchengjiu/fuhuo: fuHuoAchievement, MeshFilter",
		"root/Main Camera/zui/chengjiubang/suoyouchengjiu/xinshouyindao: SceneAchievement, MeshFilter",
		"root/Main Camera/zui/chengjiubang/suoyouchengjiu/daoju: ItemAchievement, MeshFilter",
		"root/Main Camera/zui/chengjiubang: Accomplishments", "prefabs/badge/chengjiu: MeshFilter",
		"root/Main Camera/zui/paihangbang/phb_shijiekuang/_worldBoardGuanKaScore@2,0: Button3d", "root/Main Camera/zui/paihangbang/phb_shijiekuang/_worldBoardLayer@0,0: Button3d",
		"root/Main Camera/zui/paihangbang/phb_shijiekuang/_worldBoardScore@-2,0: Button3d", "root/Main Camera/zui/paihangbang/phb_bendikuang/_localBoardLayer@-4,0: Button3d",
		"root/Main Camera/zui/paihangbang/phb_bendikuang/_localBoardScore@-6,0: Button3d", "root/Main Camera/zui/paihangbang/_worldBoard@-4,2: Button3d",
		"root/Main Camera/zui/paihangbang/_localBoard@-6,2: Button3d", "root/Main Camera/zui/paihangbang/_changeNameBT@-2,2: Button3d",
		"root/Main Camera/zui/paihangbang/nikename_ui/_changename@-2,-2: Button3d", "root/Main Camera/zui/paihangbang/nikename_ui/_cancelname@0,-2: Button3d",
		"root/Main Camera/zui/paihangbang/_BoardBack@6,4: Button3d", "root/Main Camera/zui/chengjiubang/_ChengJiuBack@6,4: Button3d",
		"root/Main Camera/zui/paihangbang: ChartsBoard",
		"root/Main Camera/zui/paihangbang/lists",
		"leaderboards/bar: ItemsBar3d", "leaderboards: Leaderboards", "leaderboards/_SceneBack1@7,-4.5: Button3d", "prefabs/row/name: TextMesh", "prefabs/row/score: TextMesh",
		"root/Main Camera/zui/startPanel/_Board@-6,-4: Button3d", "root/Main Camera/zui/startPanel/_leaderboard@-4,-4: Button3d",
		"root/Main Camera/zui/startPanel/_fenxiang@-2,-4: Button3d", "root/Main Camera/zui/startPanel/_shareQQkongjian@0,-4: Button3d",
		"root/Main Camera/zui/startPanel/_shareQQWeibo@2,-4: Button3d", "root/Main Camera/zui/startPanel/_shareWeibo@4,-4: Button3d",
		"root/Main Camera/zui/startPanel/_gotochengjiu@-3,-2: Button3d", "root/Main Camera/zui/startPanel/_shengyin_on@-6,2: Button3d", "root/Main Camera/zui/startPanel/_shengyin_off@-4,2: Button3d",
		"root/Main Camera/zui/scenePanel/BigScene: Move",
		"root: SceneManager", "game: BackgroundSound", "root: TouchInput, MonkeyStoreGame",
		"game: Zoo6",
		"root/Main Camera/zui/scenePanel/BigScene/0: BigSceneInfo",
		// the group's nine levels, 0-1 to 0-9 ({0} counts them), in rows of four on the map
		"root/Main Camera/zui/scenePanel/BigScene/0/0-{0}@{1},{2}: SceneInfo, BoxCollider",
		"root/Main Camera/zui/scenePanel/BigScene/0/0-{0}/quan2",
		"root/Main Camera/zui/scenePanel/BigScene/0/0-{0}/xingxings",
		"root/Main Camera/zui/scenePanel/Scene1", "root/Main Camera/zui/scenePanel/_SceneBack@6,4: Button3d",
		"root/Main Camera/zui/scenePanel/guankaming: numTexture",
		"root/Main Camera/zui/scenePanel/X0", "root/Main Camera/zui/scenePanel/X1", "root/Main Camera/zui/scenePanel/X12",
		"root/Main Camera/zui/scenePanel/left", "root/Main Camera/zui/scenePanel/centre", "root/Main Camera/zui/scenePanel/right",
		"root/Main Camera/zui/scenePanel/bigSceneXingXings",
		"root/Main Camera/zui/shop0: Shop0",
		"root/Main Camera/zui/shop0/gold: numTexture",
		"root/Main Camera/zui/shop0/shou: shanshuo",
		"root/Main Camera/zui/shop0/shou2: shanshuo",
		"root/Main Camera/zui/shop0/_Start@5,-4: Button3d", "root/Main Camera/zui/shop0/_Shop0Back@6,4: Button3d",
		"root/Main Camera/zui/shop0/mianfeijinbi",
		"root/Main Camera/zui/shop0/ItemA/suo", "root/Main Camera/zui/shop0/ItemA/chenghao", "root/Main Camera/zui/shop0/ItemA/Buy@-6,2: Button3d", "root/Main Camera/zui/shop0/ItemA/G2", "root/Main Camera/zui/shop0/ItemA/daoju_shuoming",
		"root/Main Camera/zui/shop0/ItemB/suo", "root/Main Camera/zui/shop0/ItemB/chenghao", "root/Main Camera/zui/shop0/ItemB/Buy@-4,2: Button3d", "root/Main Camera/zui/shop0/ItemB/G2", "root/Main Camera/zui/shop0/ItemB/daoju_shuoming",
		"root/Main Camera/zui/shop0/ItemC/suo", "root/Main Camera/zui/shop0/ItemC/chenghao", "root/Main Camera/zui/shop0/ItemC/Buy@-2,2: Button3d", "root/Main Camera/zui/shop0/ItemC/G2", "root/Main Camera/zui/shop0/ItemC/daoju_shuoming",
		"root/Main Camera/zui/shop0/ItemE/suo", "root/Main Camera/zui/shop0/ItemE/chenghao", "root/Main Camera/zui/shop0/ItemE/Buy@0,2: Button3d", "root/Main Camera/zui/shop0/ItemE/G2", "root/Main Camera/zui/shop0/ItemE/daoju_shuoming",
		"root/Main Camera/zui/shop0/ItemA/itemcount: numTexture", "root/Main Camera/zui/shop0/ItemA/shengjijinbi: numTexture",
		"root/Main Camera/zui/shop0/ItemB/itemcount: numTexture", "root/Main Camera/zui/shop0/ItemB/shengjijinbi: numTexture",
		"root/Main Camera/zui/shop0/ItemC/itemcount: numTexture", "root/Main Camera/zui/shop0/ItemC/shengjijinbi: numTexture",
		"root/Main Camera/zui/shop0/ItemE/itemcount: numTexture", "root/Main Camera/zui/shop0/ItemE/shengjijinbi: numTexture",
		"root/Main Camera/zui/shop1: Shop1",
		"root/Main Camera/zui/shop1/gold: numTexture",
		"root/Main Camera/zui/shop0/_GotoShop1@6,2: Button3d",
		"root/Main Camera/zui/shop1/Items/A/Buy@-6,0: Button3d, ProductInfo", "root/Main Camera/zui/shop1/Items/A/Buy/liangkuang",
		"root/Main Camera/zui/shop1/zhifujiemian", "root/Main Camera/zui/shop1/back/_Shop1Back@6,4: Button3d",
		// the payment chooser: each button's onClickFunction is buyOnZ + its name
		"root/Main Camera/zui/shop1/zhifujiemian/Alipay@-6,-2: Button3d", "root/Main Camera/zui/shop1/zhifujiemian/YeeBank@-4,-2: Button3d",
		"root/Main Camera/zui/shop1/zhifujiemian/YeeGame@-2,-2: Button3d", "root/Main Camera/zui/shop1/zhifujiemian/YeeMobile@0,-2: Button3d",
		"root/Main Camera/zui/shop1/zhifujiemian/Close@2,-2: Button3d",
		"root/Main Camera/zui/shop2: Shop2",
		"root/Main Camera/zui/shop2/gold: numTexture",
		"root/Main Camera/zui/shop2/mianfeijinbi",
		"root/Main Camera/zui/shop2/_Items/ItemA/wenzi", "root/Main Camera/zui/shop2/_Items/ItemA/wenzi_shangxian",
		"root/Main Camera/zui/shop2/_Items/ItemB/wenzi", "root/Main Camera/zui/shop2/_Items/ItemB/wenzi_shangxian",
		"root/Main Camera/zui/shop2/_Items/ItemC/wenzi", "root/Main Camera/zui/shop2/_Items/ItemC/wenzi_shangxian",
		"root/Main Camera/zui/shop2/_Items/ItemE/wenzi", "root/Main Camera/zui/shop2/_Items/ItemE/wenzi_shangxian",
		"root/Main Camera/zui/shop2/_Items/ItemF/wenzi", "root/Main Camera/zui/shop2/_Items/ItemF/wenzi_shangxian",
		"root/Main Camera/zui/shop2/_Items/ItemA/price: numTexture", "root/Main Camera/zui/shop2/_Items/ItemB/price: numTexture",
		"root/Main Camera/zui/shop2/_Items/ItemC/price: numTexture", "root/Main Camera/zui/shop2/_Items/ItemE/price: numTexture",
		"root/Main Camera/zui/shop2/_Items/ItemF/price: numTexture",
		"root/Main Camera/zui/shop2/StartWuXian@-5,-4: Button3d", "root/Main Camera/zui/shop2/_Shop2Back@6,4: Button3d", "root/Main Camera/zui/shop2/_Shop2GotoShop1@6,2: Button3d",
		"root/Main Camera/zui/shop2/_Items/ItemA/_Upgrade@-6,-2: Button3d", "root/Main Camera/zui/shop2/_Items/ItemB/_Upgrade@-4,-2: Button3d",
		"root/Main Camera/zui/shop2/_Items/ItemC/_Upgrade@-2,-2: Button3d", "root/Main Camera/zui/shop2/_Items/ItemE/_Upgrade@0,-2: Button3d",
		"root/Main Camera/zui/shop2/_Items/ItemF/_Upgrade@2,-2: Button3d",
		// endless mode: its button on the menu, and the purchase popup that unlocks it
		"root/Main Camera/zui/startPanel/_wuxian@-5,-2: Button3d, SceneInfo",
		"root/Main Camera/zui/jihuo: jihuoGuanka",
		"root/Main Camera/zui/jihuo/_jihuo@-5,2: Button3d, ProductInfo", "root/Main Camera/zui/jihuo/_close@-3,2: Button3d", "root/Main Camera/zui/jihuo/_JHback@-1,2: Button3d",
		"root/Main Camera/zui/xinshouyindao",
		"root/Main Camera/zui/logo@0,3.5: Logo, BoxCollider",
		// level 0-2 opens with its goal panel, then a two-page guide, with two animals on the spear and the tutorial's overlays beside the guide pages, outside the map that a round switches off; the menu has a help button paging through pictures
		"root/Main Camera/zui/scenePanel/BigScene/0/0-2: MuBiao, xinshouyindao2, TiShi, PikeAnimal",
		"root/Main Camera/zui/xinshouyindao/shengli", "root/Main Camera/zui/xinshouyindao/chonglai",
		"root/Main Camera/zui/xinshouyindao/base", "root/Main Camera/zui/xinshouyindao/beijing",
		"root/Main Camera/zui/xinshouyindao/page1", "root/Main Camera/zui/xinshouyindao/page2",
		"root/Main Camera/zui/benjumubiao/mubiao: numTexture", "root/Main Camera/zui/xinshouyindao/fangkuang",
		"root/Main Camera/zui/startPanel: help", "root/Main Camera/zui/startPanel/_help@5,-2: Button3d",
		"root/Main Camera/zui: GameUI, Zoo6UI",
		"men", "men1", "guanmen: Animation, AudioSource", "temp", "jiesuochengjiu",
		"game/pike@0,-4: Pike, AudioSource",
		"game/pike/pikeModel/attackPoint@0,1",
		"game/pike/pikeModel/animalRoot",
		"game/pike/pikePos@0,-0.5",
		"game/pike/shengchengdian",
		"game/PikeInput@0,-4.5: PikeInput",
		"game/PikeInput/button1@-3,0: Message2Parent, BoxCollider",
		"game/PikeInput/button3@0,0: Message2Parent, BoxCollider",
		"game/PikeInput/button5@3,0: Message2Parent, BoxCollider",
		// prefabs: a level's scene with its animal queues, two kinds of animal, and effects
		"prefabs/level: AnimalBuilder",
		"prefabs/level/root@0,5", "prefabs/level/root/q1@-3,0", "prefabs/level/root/q2@0,0", "prefabs/level/root/q3@3,0",
		"prefabs/animal1: Animal, AudioSource, RigidbodyActor",
		"prefabs/animal1/mainRigidBody: Rigidbody, BoxCollider, ConstantForce",
		"prefabs/animal2: Animal, AudioSource, RigidbodyActor",
		"prefabs/animal2/mainRigidBody: Rigidbody, BoxCollider, ConstantForce",
		"prefabs/combo/num: numTexture", "prefabs/combo/num/c1", "prefabs/combo/num/c2",
		"prefabs/1: BigSceneInfo", "prefabs/1/1-1@-3,0: SceneInfo, BoxCollider", "prefabs/1/1-1/quan2", "prefabs/1/1-1/xingxings",
		"prefabs/1/1-2@0,0: SceneInfo, BoxCollider", "prefabs/1/1-2/quan2", "prefabs/1/1-2/xingxings",
		// an item's charge meter, its stages lit in turn, and the effect that hands the charge back
		"prefabs/xulicao/q5: zhendonghua", "prefabs/xulicao/q4: zhendonghua", "prefabs/xulicao/q3: zhendonghua", "prefabs/xulicao/q2: zhendonghua",
		"prefabs/xulicao/q1", "prefabs/xulicao/w5", "prefabs/daojutexiao: DaoJuJieSuo",
		"prefabs/coin", "prefabs/coin/c: shuXuLieZhen, AudioSource",
		"prefabs/blood", "prefabs/star: AudioSource", "prefabs/effect", "prefabs/xingjikai", "prefabs/xingjiguan",
	};

	/// <summary>
	/// Path prefixes used by Inspector; Items holds the four item buttons inside mainPanel, while
	/// the swap item _ItemD lies outside it.
	/// </summary>
	const string Zui = "root/Main Camera/zui", BigScene = Zui + "/scenePanel/BigScene", Items = Zui + "/mainPanel/items";

	/// <summary>
	/// Every object made so far, keyed by its full layout path; Load clears it, so a second load
	/// builds a fresh tree.
	/// </summary>
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	/// <summary>The placeholder at a path of the layout, made with its parents when missing: a blank
	/// renderer stands for its art.</summary>
	public static GameObject Obj(string path)
	{
		GameObject go;
		// A cached entry is reused only while it still tests true, as a live Unity object does;
		// one that tests false is made again under the same path.
		if (made.TryGetValue(path, out go) && go) return go;
		// The name is the text after the last slash, or the whole path when there is none, which
		// makes a root object: for a/b/c the name is c, and the recursion below makes a/b first,
		// which in turn makes a.
		int cut = path.LastIndexOf('/');
		go = new GameObject(path.Substring(cut + 1));
		// Every other object gets a MeshRenderer with its own new Material, so code that reads
		// .renderer, such as the charge-meter stages in Inspector, finds one.
		if (go.name != "animalRoot" && go.name != "xingxings" && !go.name.StartsWith("xingxingsheng")) go.AddComponent<MeshRenderer>().sharedMaterial = new Material(); // holders: their renderers are what the game puts in
		// The local position is reset to zero after parenting, so a child starts exactly at its
		// parent; a layout @x,y, when given, moves it afterwards.
		if (cut >= 0) { go.transform.parent = Obj(path.Substring(0, cut)).transform; go.transform.localPosition = Vector3.zero; }
		return made[path] = go;
	}

	/// <summary>
	/// Makes the path's object when it is missing, so a mistyped path gives a new bare object, and
	/// GetComponent on it gives null.
	/// </summary>
	public static T Get<T>(string path) where T : Component { return Obj(path).GetComponent<T>(); }

	/// <summary>Lays the scene out and lets the engine wake it, as Unity does when it loads it.</summary>
	public static void Load()
	{
		made.Clear();
		Engine.Load(() =>
		{
			// Made first, so every later prefabs/ path is created beneath the object passed to
			// Engine.AsPrefab.
			Engine.AsPrefab(Obj("prefabs"));
			// A line holding {0} becomes nine lines, i from 1 to 9, with {1} = (i-1)%4*3-3 and {2}
			// = (i-1)/4*-2: level 1 sits at -3,0, level 4 at 6,0, level 5 starts the second row at
			// -3,-2 and level 9 the third at -3,-4; lines with only {0} just take the number.
			foreach (var line in Layout.SelectMany(l => l.Contains("{0}") ? Enumerable.Range(1, 9).Select(i => string.Format(l, i, (i - 1) % 4 * 3 - 3, (i - 1) / 4 * -2)) : new[] { l }))
			{
				// Before the colon come the path and its optional @x,y, after it the
				// comma-separated component names; a path can therefore contain neither ':' nor
				// '@'.
				var parts = line.Split(':');
				var at = parts[0].Split('@');
				var go = Obj(at[0].Trim());
				// The position is local to the parent, with z always 0.
				if (at.Length > 1) { var xy = at[1].Split(','); go.transform.localPosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0); }
				// A line with no colon only makes or places the object; an object named on several
				// lines, such as root or game, collects the components of all of them in line
				// order.
				if (parts.Length < 2) continue;
				foreach (var name in parts[1].Split(','))
				{
					// A name is looked up first as a type of the Zoo6 assembly without a
					// namespace, then as a UnityEngine type, so a game type would hide a Unity
					// type of the same name.
					var type = Type.GetType(name.Trim() + ", Zoo6") ?? Type.GetType("UnityEngine." + name.Trim() + ", UnityEngine");
					go.AddComponent(type);
					// Every Button3d gets a BoxCollider unless the object already has one, giving
					// taps something to hit.
					if (type == typeof(Button3d) && go.GetComponent<BoxCollider>() == null) go.AddComponent<BoxCollider>();
					// A numTexture gets its four digit children right after it is added.
					if (type == typeof(numTexture)) Digits(at[0].Trim());
				}
			}
			Inspector();
		});
	}

	/// <summary>
	/// Makes four children d0 to d3 under the path and hands them to the numTexture there as
	/// NumObjArray, so every number display has four digit slots.
	/// </summary>
	static void Digits(string path)
	{
		var digits = new GameObject[4];
		for (int i = 0; i < digits.Length; i++) digits[i] = Obj(path + "/d" + i);
		Get<numTexture>(path).NumObjArray = digits;
	}

	/// <summary>The inspector values the boot and a level round read.</summary>
	static void Inspector()
	{
		// The tag is what lets Camera.main, which Press relies on, find this camera.
		Obj("root/Main Camera").tag = "MainCamera";
		// Ten units back from the z = 0 plane the layout uses, so the laid-out objects are in
		// front of it.
		Obj("root/Main Camera").transform.position = new Vector3(0, 0, -10);
		var zoo6 = Get<Zoo6>("game");
		zoo6.animalInfo.bloodPrefab = Obj("prefabs/blood");
		zoo6.animalInfo.mainRigidBodyLayerMask = 1 << 8;
		zoo6.formulaInfo.killScore = new[] { 5, 10, 20, 30, 40, 60, 80 };
		zoo6.animalInfo.hitInfo.time = 0.2f;
		// Index i holds level 0-(i+1) for i up to 8, then 1-1 at index 9 and 1-2 at index 10.
		var levels = Enumerable.Range(1, 9).Select(i => Get<SceneInfo>(BigScene + "/0/0-" + i)).Concat(new[] { Get<SceneInfo>("prefabs/1/1-1"), Get<SceneInfo>("prefabs/1/1-2") }).ToArray();
		for (int i = 0; i < levels.Length; i++)
		{
			// guankaid counts within a group: 0-1 gets 0, 0-9 gets 8, 1-1 gets 0 again and 1-2
			// gets 1.
			levels[i].info2.guankaid = i % 9;
			// All eleven levels share the same three score marks and passLevel.
			levels[i].scoreList = new[] { 10, 25, 45 };
			levels[i].passLevel = 5;
		}
		// Of all levels, only 0-1 has iskey set.
		levels[0].info2.iskey = true;
		// Both level groups point at the same prefabs/level object, so they share one scene object
		// and its AnimalBuilder.
		Get<BigSceneInfo>(BigScene + "/0").obj = Get<BigSceneInfo>("prefabs/1").obj = Obj("prefabs/level");
		var builder = Get<AnimalBuilder>("prefabs/level");
		builder.yMaxCount = 4;
		// Two kinds: infos[0] is animal1 with teamId 1 and infos[1] is animal2 with teamId 2, each
		// with one-entry frame lists.
		builder.infos = new AnimalBuilder.Info[2];
		for (int team = 1; team <= 2; team++)
		{
			var animal = Get<Animal>("prefabs/animal" + team);
			animal.teamId = team;
			animal.tiaodou = new Texture[] { new Texture() };
			animal.zhengchang = new Texture();
			animal.chuanzhong = new Texture();
			animal.zhenshu = new[] { 1 };
			builder.infos[team - 1] = new AnimalBuilder.Info { animalPrefab = animal };
		}
		var pike = Get<Pike>("game/pike");
		pike.pikePos = Obj("game/pike/pikePos").transform;
		pike.shengchengdian = Obj("game/pike/shengchengdian").transform;
		pike.animalLayerMask = 1 << 8;
		pike.attackBeginInfo.time = 0.2f;
		pike.attackEndInfo.time = 0.2f;
		pike.attackDistance = new Vector3(0, 2, 0);
		// The same effect object serves as both pike.obj and xiaochutexiao.
		pike.obj = pike.xiaochutexiao = Obj("prefabs/effect");
		// pike.gold is filled in place, not replaced, so it must already hold at least four slots;
		// all four get the same coin.
		for (int i = 0; i < 4; i++) pike.gold[i] = Obj("prefabs/coin");
		pike.Showcombo = new[] { Obj("prefabs/combo") };
		pike.s1 = new[] { new AudioClip() };
		Get<SceneManager>("root").m_SceneBigScene = Obj(BigScene);
		Get<SceneManager>("root").xingxingObj = Obj("prefabs/star");
		var msm = Get<MonkeySceneManager>("root");
		msm.menuSceneObj = Obj(Zui + "/startPanel");
		msm.chengjiubangSceneObj = Obj(Zui + "/chengjiubang");
		msm.NormalSceneObj = Obj(Zui + "/scenePanel");
		msm.BigSceneXingXings = Obj(Zui + "/scenePanel/bigSceneXingXings");
		msm.NormalShopView_0_Obj = Obj(Zui + "/shop0");
		msm.NormalShopView_1_Obj = Obj(Zui + "/shop1");
		msm.NormalShopView_2_Obj = Obj(Zui + "/shop2");
		msm.MainSceneObj = Obj(Zui + "/mainPanel");
		msm.RenaScencePanelObj = Obj(Zui + "/renascencePanel");
		msm.PausePanelObj = Obj(Zui + "/pausePanel");
		msm.ResultSceneObj = Obj(Zui + "/gameoverwin");
		msm.BoardObj = Obj(Zui + "/paihangbang");
		msm.NikeNameObj = Obj(Zui + "/paihangbang/nikename_ui");
		// The same two groups, in the same order, as move.gobj below: index 0 is map group 0 and
		// index 1 is the prefabs/1 group.
		msm.m_BigSceneObjs = new[] { Obj(BigScene + "/0"), Obj("prefabs/1") };
		Get<Zoo6UI>(Zui).RedBian = Get<shanshuo>(Zui + "/mainPanel/RedBian");
		Get<GameUI>(Zui).xinshouyindao = Obj(Zui + "/xinshouyindao").transform;
		var stars = Get<showxingxing>(Zui + "/gameoverwin/xingxings");
		stars.xingxing = Obj("prefabs/star");
		stars.yanhua = Obj("prefabs/effect");
		stars.speed = -0.2f;
		stars.pos = new Transform[5];
		// Spawn points xingxingshengchengdian1 to 5 go to pos[0] to pos[4]; Obj made them without
		// renderers.
		for (int i = 0; i < 5; i++) stars.pos[i] = Obj(Zui + "/gameoverwin/xingxings/xingxingshengchengdian" + (i + 1)).transform;
		var move = Get<Move>(BigScene);
		move.bigSceneXingxing = Obj(Zui + "/scenePanel/bigSceneXingXings").transform;
		move.tsf = new[] { Obj(Zui + "/scenePanel/left").transform, Obj(Zui + "/scenePanel/centre").transform, Obj(Zui + "/scenePanel/right").transform };
		move.gobj = new[] { Obj(BigScene + "/0"), Obj("prefabs/1") };
		move.speed = 20;
		Get<Shop2>(Zui + "/shop2").xingjikai = Obj("prefabs/xingjikai");
		Get<Shop2>(Zui + "/shop2").xingjiguan = Obj("prefabs/xingjiguan");
		var guide = Get<xinshouyindao2>(BigScene + "/0/0-2");
		guide.enabled = false;
		guide.ItemTransbase = Obj(Zui + "/xinshouyindao/base").transform;
		guide.ItemBackGround = Obj(Zui + "/xinshouyindao/beijing");
		guide.ItemTrans = new[] { Obj(Zui + "/xinshouyindao/page1").transform, Obj(Zui + "/xinshouyindao/page2").transform };
		// levels[1] is the SceneInfo of 0-2, the same object that carries the guide, TiShi and
		// PikeAnimal.
		levels[1].guanka = "guide";
		var tishi = Get<TiShi>(BigScene + "/0/0-2");
		tishi.shengli = Obj(Zui + "/xinshouyindao/shengli").transform;
		tishi.chonglai = Obj(Zui + "/xinshouyindao/chonglai").transform;
		tishi.fangkuang = Obj(Zui + "/xinshouyindao/fangkuang").transform;
		Get<PikeAnimal>(BigScene + "/0/0-2").count = 2;
		Get<PikeAnimal>(BigScene + "/0/0-2").obj = Obj("prefabs/animal1");
		// The middle lane's button, button3 at x 0.
		msm.m_AnNiu_Chuan = Obj("game/PikeInput/button3").transform;
		Get<help>(Zui + "/startPanel").tex = new[] { new Texture2D(), new Texture2D() };
		var shop2 = Get<Shop2>(Zui + "/shop2");
		shop2.upgradePrice = new[] { 100, 200, 300, 400, 500 };
		shop2.jilvdizeng = new[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f };
		string[] rows = { "ItemA", "ItemB", "ItemC", "ItemE", "ItemF" };
		for (int i = 0; i < rows.Length; i++)
		{
			// tsf and tm are filled in place, so they need at least five slots; the stars objects
			// are not in the layout, so Obj makes them here, each with a renderer.
			shop2.tsf[i] = Obj(Zui + "/shop2/_Items/" + rows[i] + "/stars").transform;
			shop2.tm[i] = Obj(Zui + "/shop2/_Items/" + rows[i] + "/price");
		}
		var endless = Get<SceneInfo>(Zui + "/startPanel/_wuxian");
		// The endless button carries its own SceneInfo, with passLevel -1 instead of the levels'
		// 5, and uses the shared level scene as its prefab.
		endless.passLevel = -1;
		endless.scenePrefab = Obj("prefabs/level");
		var unlock = Get<ProductInfo>(Zui + "/jihuo/_jihuo");
		unlock.id = "com.cymenex.jiesuo"; unlock.desc = "unlock"; unlock.price = "6";
		msm.ActiveGameObj = Obj(Zui + "/jihuo");
		// The purchase popup is switched off together with all its children from the start.
		msm.ActiveGameObj.SetActiveRecursively(false);
		var items = Get<ItemManager>(Zui + "/mainPanel/items");
		// Four buttons in A, B, C, E order, which is also the order Program prints item counts in;
		// _ItemD is not among them.
		items.itemsObjects = new[] { Obj(Items + "/_ItemA"), Obj(Items + "/_ItemB"), Obj(Items + "/_ItemC"), Obj(Items + "/_ItemE") };
		// Every Item under zui, _ItemD included, gets six level values, five upgrade prices, price
		// 100 and a click that calls onClick; GetComponent<Button3d> relies on each item object
		// also carrying a Button3d, as every item line in the layout does.
		foreach (var item in Obj(Zui).GetComponentsInChildren<Item>()) { item.level = new[] { 15, 14, 13, 12, 11, 10 }; item.upgradePrice = new[] { 100, 200, 300, 400, 500 }; item.price = 100; item.GetComponent<Button3d>().onClickFunction = "onClick"; }
		// All four slots share one charge-meter object.
		items.xulicao = new[] { Obj("prefabs/xulicao"), Obj("prefabs/xulicao"), Obj("prefabs/xulicao"), Obj("prefabs/xulicao") };
		// Of the five stages, only q1 keeps its renderer on.
		foreach (var q in new[] { "q5", "q4", "q3", "q2" }) Obj("prefabs/xulicao/" + q).renderer.enabled = false;
		items.ma1 = new Material[6]; items.ma2 = new Material[6];
		for (int i = 0; i < 6; i++) { items.ma1[i] = new Material(); items.ma2[i] = new Material(); }
		items.daojutexiao = Obj("prefabs/daojutexiao");
		var panel = Obj(Zui + "/_ItemD/panel").transform;
		// At world z -5 the panel lies between the camera at -10 and everything else at 0, and its
		// collider, scaled 20 by 20, spans the view.
		panel.position = new Vector3(0, 0, -5); panel.localScale = new Vector3(20, 20, 1);
		// the shops' buttons: buy an item, buy gold, upgrade an item or the wildcard chance
		foreach (var b in Obj(Zui).GetComponentsInChildren<Button3d>()) if (b.name == "Buy") b.onClickFunction = "buy"; else if (b.name == "_Upgrade") b.onClickFunction = b.transform.parent.name == "ItemF" ? "UpgradeJilv" : "UpgradeItem";
		// For example, the Close button ends up calling buyOnZClose.
		foreach (var b in Obj(Zui + "/shop1/zhifujiemian").GetComponentsInChildren<Button3d>()) b.onClickFunction = "buyOnZ" + b.name;
		Get<ItemTransposition>(Zui + "/_ItemD").info.isLock = false; // the swap item: unlocked, with its two charges
		var gold = Get<ProductInfo>(Zui + "/shop1/Items/A/Buy");
		gold.id = "com.cymenex.daojuA"; gold.desc = "2000 gold"; gold.price = "2";
		var shop1 = Get<Shop1>(Zui + "/shop1");
		shop1.itemsTrans = Obj(Zui + "/shop1/Items"); shop1.monkeyMoneyTrans = Obj(Zui + "/shop1/zhifujiemian"); shop1.shopback = Obj(Zui + "/shop1/back");
		// the achievements: what each asks, what it adds to the score bonus
		var list = Zui + "/chengjiubang/suoyouchengjiu/";
		// Each achievement gets the next bonus in the order the search returns them; walking
		// children in layout order, that is defen 2, lianji 3, jinbi 4, fuhuo 5, xinshouyindao 6
		// and daoju 7.
		int bonus = 2;
		foreach (var a in Obj(Zui + "/chengjiubang/suoyouchengjiu").GetComponentsInChildren<AchievementBase>())
		{
			a.chuanbaHDName = "zoo6HD." + a.name;
			// jiangli is set by reflection on the concrete class, so each achievement kind must
			// have a public instance field of that name that can take an int, or this throws.
			a.GetType().GetField("jiangli").SetValue(a, bonus++);
			// Each achievement gets a chengjiubang_guan child, made with a renderer like any
			// non-holder object.
			Obj(list + a.name + "/chengjiubang_guan");
		}
		Get<ScoreAchievement>(list + "defen").score = 100;
		Get<LianJiAchievement>(list + "lianji").lianjishu = 2;
		Get<GoldAchievement>(list + "jinbi").gold = 2000;
		Get<fuHuoAchievement>(list + "fuhuo").fuhuo = 1;
		Get<ItemAchievement>(list + "daoju").level = 1;
		var acc = Get<Accomplishments>(Zui + "/chengjiubang");
		acc.chengjiu = Obj("prefabs/badge");
		acc.ma1 = new Material { name = "locked" }; acc.ma2 = new Material { name = "open" };
		var board = Get<Leaderboards>("leaderboards");
		board.leaderboardPrefab = Obj("prefabs/row");
		board.maxCount = 3;
		Get<ItemsBar3d>("leaderboards/bar").offset = Vector3.down;
		Get<GameUI>(Zui).leaderboardPanel = Obj("leaderboards").transform;
		Get<Button3d>("leaderboards/_SceneBack1").onHandleObjct = Get<Zoo6UI>(Zui); // the leaderboard sits outside zui
		var group0 = Get<BigSceneInfo>(BigScene + "/0");
		// Group 0 is marked iskey and tied to the item name _ItemA.
		group0.iskey = true; group0.daojuname = "_ItemA";
	}

	/// <summary>A player's tap: the mouse over the object's collider, pressed for a frame, released.</summary>
	public static void Tap(string path) { TapAt(Obj(path).transform.position); }

	public static void TapAt(Vector3 world)
	{
		Press(world);
		Release();
	}

	/// <summary>A press on a lane button held until the spear has gone out, then released.</summary>
	public static void Thrust(string path)
	{
		Press(Obj(path).transform.position);
		// Held for ten frames after the press frame; with the release's five frames and the thirty
		// below, a thrust spans 46 frames, about 1.53 s at 1/30 s.
		for (int i = 0; i < 10; i++) Engine.Step(1f / 30);
		Release();
		// Program checks App.str only after these thirty frames have run.
		for (int i = 0; i < 30; i++) Engine.Step(1f / 30);
	}

	static void Press(Vector3 world)
	{
		// World point to viewport (0 to 1 across the view), then to pixels: a point at the view's
		// centre becomes half of Screen.width and Screen.height, and depth is dropped.
		Vector3 v = Camera.main.WorldToViewportPoint(world);
		Input.mousePosition = new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
		// Button down, then one frame so the game sees it held at that position.
		Input.SetMouseButton(0, true);
		Engine.Step(1f / 30);
	}

	static void Release()
	{
		// Button up, then five frames so the release is seen and what follows from it can run.
		Input.SetMouseButton(0, false);
		for (int i = 0; i < 5; i++) Engine.Step(1f / 30);
	}
}
