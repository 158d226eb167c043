// Game flow (A1-A11) and gameplay (B1-B6) jobs, run through the game's own code in the example's
// scene: taps through TouchInput, the stand-in's loop, the objects the code finds.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameFlowTests : Game
{
	/// <summary>
	/// Every scene path starts from the camera's zui root. Level1 and Level2 are the first two
	/// levels of map group 0, and in a fresh save only Level1 can be picked, as A5 shows.
	/// </summary>
	const string Zui = "root/Main Camera/zui", Level1 = Zui + "/scenePanel/BigScene/0/0-1", Level2 = Zui + "/scenePanel/BigScene/0/0-2";

	/// <summary>
	/// Runs the loop for a short while after loading, so start-up code has already run before a
	/// test taps anything.
	/// </summary>
	static void Boot() { Zoo6Scene.Load(); Run(0.1f); }

	/// <summary>Menu start, pick a level, start the round from the item shop.</summary>
	static void StartRound(string level = Level1)
	{
		Zoo6Scene.Tap(Zui + "/startPanel/_start");
		// The level tap only picks a level once the menu tap has opened the map. A locked level
		// leaves App.str at scene (A5), so callers pass only levels they know are open.
		Zoo6Scene.Tap(level);
		Zoo6Scene.Tap(Zui + "/shop0/_Start");
	}

	/// <summary>
	/// Both conditions must hold. An active object whose renderer is off counts as hidden, which is
	/// how A2's logo ends up.
	/// </summary>
	static bool Shown(string path) { return Zoo6Scene.Obj(path).activeSelf && Zoo6Scene.Obj(path).GetComponent<Renderer>().enabled; }
	/// <summary>
	/// The animals on the spear are the children of animalRoot, and the asserts read them through
	/// childCount, GetChild and the Transform enumerator.
	/// </summary>
	static Transform Spear { get { return Pike.singleton.animalRoot; } }

	/// <summary>Puts new animals of these teams on the spear as PikeAnimal does, the last at the bottom.</summary>
	static void Skewer(params int[] teams)
	{
		foreach (int team in teams)
		{
			// Teams 0, 1 and 2 each get their own prefab. Any higher team, such as 9 in B3, reuses
			// prefabs/animal2 and only its teamId differs.
			var a = (UnityEngine.Object.Instantiate(Zoo6Scene.Obj("prefabs/animal" + Math.Min(team, 2))) as GameObject).GetComponent<Animal>();
			a.teamId = team;
			a.tag = "jiaoxue"; // as PikeAnimal marks animals put on the spear: they stay off the animal layer
			a.transform.parent = Spear;
			// This is set after parenting because the parent setter keeps the old world position,
			// which would otherwise decide where the animal sits.
			a.transform.localPosition = new Vector3(0, 0, -0.1f);
			// It is called once per animal, so the order of the teams passed in is the order they
			// are stacked in, and GetChild(i) is the i-th one given.
			Pike.singleton.updateAnimalPos();
		}
	}

	/// <summary>Closes the game and opens it again on the same saved data.</summary>
	static void Reboot()
	{
		// Reset and ResetStatics clear the running game, but the saved records stay, so the second
		// Boot starts on what the first run left, as A1's second half checks.
		Engine.Quit();
		Engine.Reset();
		ResetStatics();
		Boot();
	}

	[Fact]
	public void A1_FirstBootWipesOldRecordsAndASecondBootKeepsThem()
	{
		// These records are written before the first boot, and that boot must wipe both the star
		// entry and the items save file.
		PlayerPrefs.SetInt("s00-1", 3);
		Serialization.save<int>("items", 5);
		Boot();
		Assert.Equal("false", PlayerPrefs.GetString("firstPlay"));
		Assert.Equal(0, PlayerPrefs.GetInt("s00-1"));
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "items.xml")));
		Assert.Equal("start", App.str);
		Assert.True(Shown(Zui + "/startPanel/_start"));
		Assert.Contains("CGMRegUser()", monkeyMoney.requests);

		// These are written after the first boot has set firstPlay to false, so they must survive.
		// The 1007 is the 7 added here on top of a fresh save's gold.
		PlayerPrefs.SetInt("s00-1", 2);
		ItemManager.singleton.addGold(7);
		Reboot();
		Zoo6Scene.Tap(Zui + "/startPanel/_start");
		Assert.Equal(2, Zoo6Scene.Get<SceneInfo>(Level1).starCount);
		Assert.Equal(1007, ItemManager.singleton.gold);
		// Each test ends by requiring Engine.errors to be empty, so errors recorded during the run
		// fail the test even when every other assert passes.
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void A5_PickingALevelOpensItsShopAndALockedLevelChangesNothing()
	{
		Boot();
		Zoo6Scene.Tap(Zui + "/startPanel/_start");
		Zoo6Scene.Tap(Level2);
		// After a tap on a locked level, no level is chosen and the screen stays on the map.
		Assert.Null(Zoo6.singleton.currSceneInfo);
		Assert.Equal("scene", App.str);
		Assert.True(App.singleton.isDoNothing);

		Zoo6Scene.Tap(Level1);
		// Same, not Equal: the current level must be that level's own SceneInfo component.
		Assert.Same(Zoo6Scene.Get<SceneInfo>(Level1), Zoo6.singleton.currSceneInfo);
		Assert.Equal("shop0", App.str);
		Assert.True(App.singleton.isPlaying);
		Assert.True(Zoo6Scene.Obj(Zui + "/shop0").activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void A6_StartingARoundBuildsTheQueuesAndShowsTheSpear()
	{
		Boot();
		StartRound();
		Assert.Equal("game", App.str);
		Assert.NotNull(Zoo6.singleton.sceneGO);
		// Three lanes (buttons 1, 3 and 5) of four queued animals each, which is the per-queue
		// count B2 also expects after a new row.
		Assert.Equal(3 * 4, AnimalBuilder.singleton.GetComponentsInChildren<Animal>().Length);
		Assert.True(Shown("game/pike/pikeModel"));
		Assert.True(MonkeyStoreGame.G_MonkeyStoreGame.g_isGameing);
		// The in-round flag is set both on MonkeyStoreGame and in the save, and A9 checks that the
		// saved copy turns false on leaving.
		Assert.True(Serialization.read<bool>("g_isGameing"));
		// each item's count in its own slot: A has two, B, C and E are locked
		Assert.Equal(new[] { 2, 0, 0, 0 }, Enumerable.Range(1, 4).Select(i => PlayerPrefs.GetInt("g_skill_" + i + "_num")));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void B1_AThrustSkewersTheFirstAnimalInItsLane()
	{
		Boot();
		StartRound();
		Run(1);
		var lane = AnimalBuilder.singleton.transform.Find("root/q1");
		// The animal in q1 with the smallest world y is the one a thrust in button1 is expected to
		// take, and Next uses the same rule.
		var lowest = lane.GetComponentsInChildren<Animal>().OrderBy(a => a.transform.position.y).First();
		Zoo6Scene.Thrust("game/PikeInput/button1");
		Assert.Equal(1, Spear.childCount);
		Assert.Same(lowest.transform, Spear.GetChild(0));
		// Once the animal is on the spear, its rigid body is on layer 0.
		Assert.Equal(0, lowest.rbActor.mainRigidBody.gameObject.layer);
		Assert.Equal(Vector3.zero, Zoo6Scene.Obj("game/pike/pikeModel").transform.localPosition);
		Assert.Empty(Engine.errors);
	}

	/// <summary>A thrust in each lane: a new row drops once every queue has room.</summary>
	static void ThrustEveryLane()
	{
		// button1 takes from q1 and button3 from q2 (B4 pairs them), so one thrust in each lane
		// makes room in every queue.
		foreach (var lane in new[] { "button1", "button3", "button5" }) Zoo6Scene.Thrust("game/PikeInput/" + lane);
	}

	[Fact]
	public void B2_OnceEveryQueueHasRoomTheQueuesMoveDownAndANewRowSpawns()
	{
		Boot();
		foreach (var prefab in new[] { "prefabs/animal1", "prefabs/animal2" })
		{
			var a = Zoo6Scene.Get<Animal>(prefab); // an idle sheet of two frames, played after each 0.1 s wait
			// The prefabs are changed before StartRound, so every animal the round creates from
			// them carries this short idle sheet.
			a.zhenshu = new[] { 2 }; a.jilv = 100; a.time = a.zhentime = 0.1f; a.tinglingx = a.offsety = new[] { 1f };
		}
		StartRound();
		Run(1);
		// With a thrust in the middle lane only, level stays 0, because the other queues still
		// have no room.
		Zoo6Scene.Thrust("game/PikeInput/button3");
		Run(1);
		Assert.Equal(0, AnimalBuilder.singleton.level);
		// After the other two lanes, the rows move down, level becomes 1, and the Num1s display
		// shows it.
		Zoo6Scene.Thrust("game/PikeInput/button1");
		Zoo6Scene.Thrust("game/PikeInput/button5");
		Run(1);
		Assert.Equal(1, AnimalBuilder.singleton.level);
		Assert.Equal(1, Zoo6Scene.Get<numTexture>(Zui + "/mainPanel/gameguanka/Num1s").NumInt);
		// The enumerator walks root's child queues, and each must be back to four animals.
		foreach (Transform q in AnimalBuilder.singleton.transform.Find("root"))
			Assert.Equal(4, q.GetComponentsInChildren<Animal>().Length);

		var idle = AnimalBuilder.singleton.GetComponentsInChildren<Animal>()[0];
		var face = idle.GetComponentInChildren<Rigidbody>().renderer.material;
		// This counts the steps at which the material's texture switches to the first idle frame
		// from something else. Sixty steps of 1/30 s make 2 s; with a 0.1 s wait and two frames,
		// more than two switches mean the sheet keeps replaying.
		int plays = 0;
		for (int i = 0; i < 60; i++)
		{
			// The texture is sampled before the step, so each switch into tiaodou[0] is counted
			// once.
			bool shown = face.mainTexture == idle.tiaodou[0];
			Engine.Step(1f / 30);
			if (!shown && face.mainTexture == idle.tiaodou[0]) plays++;
		}
		Assert.True(plays > 2, "the idle sheet played " + plays + " times in 2 s"); // again and again, not once
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void B3_ARunOfThreeEqualTeamsWithAWildcardIsRemovedAndScored()
	{
		Boot();
		StartRound();
		// top to bottom 1, 9, 1, 2, then the thrust adds one below: the 1-9-1 run goes, the rest keep their order
		Skewer(1, 9, 1, 2);
		// Children keep the order they were added, so index 3 is the team-2 animal, which must
		// survive the removal.
		var two = Spear.GetChild(3);
		var lane = AnimalBuilder.singleton.transform.Find("root/q1");
		// This is the animal the thrust will take from q1 and add below the others.
		var next = lane.GetComponentsInChildren<Animal>().OrderBy(a => a.transform.position.y).First().transform;
		Zoo6Scene.Thrust("game/PikeInput/button1");
		// Sorting by descending local y lists the spear top first, and only the team-2 animal and
		// the new one must remain, in that order.
		Assert.True(new[] { two, next }.SequenceEqual(Spear.Cast<Transform>().OrderByDescending(t => t.localPosition.y)));
		// The expected score is recomputed with getScore and this level group's defenbeizhu, so
		// the assert holds whatever numbers the formula uses.
		int bonus = Zoo6Scene.Get<BigSceneInfo>(Zui + "/scenePanel/BigScene/0").defenbeizhu;
		Assert.Equal(Zoo6.singleton.formulaInfo.getScore(0, 2, 3, 0, bonus), Zoo6.singleton.score);
		Assert.True(Zoo6.singleton.score > 0);
		Assert.Equal(Zoo6.singleton.score, Zoo6Scene.Get<numTexture>(Zui + "/mainPanel/gameguanka/Num4s").NumInt);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void A10_AWinCreditsGoldSavesStarsAndUnlocksTheNextLevel()
	{
		Boot();
		StartRound();
		Run(1);
		int gold = ItemManager.singleton.gold;
		var level = Zoo6.singleton.currSceneInfo;
		Zoo6.singleton.score = 30;
		// One level below passLevel means the new row after ThrustEveryLane reaches passLevel and
		// ends the round as a win.
		AnimalBuilder.singleton.level = level.passLevel - 1;
		ThrustEveryLane();
		Assert.Equal("over", App.str);
		Assert.True(App.singleton.isPause);
		int score = Zoo6.singleton.score, stars = level.starCount;
		Assert.True(stars >= 2);
		// Expected gold is the earlier gold plus getScore2Gold(score) plus awardGold per star. For
		// example, 2 stars with awardGold 10 would add 20 on top of the score gold.
		Assert.Equal(gold + Zoo6.singleton.formulaInfo.getScore2Gold(score) + level.awardGold * stars, ItemManager.singleton.gold);
		Assert.Equal(stars, PlayerPrefs.GetInt("s00-1"));
		Assert.Equal(score, PlayerPrefs.GetInt("score"));
		// guanka0-2 set to true is the saved unlock of level 0-2, and its SceneInfo shows it
		// through info2.iskey.
		Assert.Equal("true", PlayerPrefs.GetString("guanka0-2"));
		Assert.True(Zoo6Scene.Get<SceneInfo>(Level2).info2.iskey);

		Zoo6Scene.Tap(Zui + "/gameoverwin/chenggong_shibai/_nextScene");
		// Next moves straight to level 0-2's shop, and the finished round's scene object is gone.
		Assert.Same(Zoo6Scene.Get<SceneInfo>(Level2), Zoo6.singleton.currSceneInfo);
		Assert.Equal("shop0", App.str);
		Assert.Null(Zoo6.singleton.sceneGO);
		Assert.Empty(Engine.errors);
	}

	/// <summary>Seven animals that make no run, then a thrust: one more than the spear holds.</summary>
	static void Overload(string lane = "button1")
	{
		// Teams 1 and 2 alternate, so no three equal teams stand together among the six.
		Skewer(1, 2, 1, 2, 1, 2);
		Zoo6Scene.Thrust("game/PikeInput/" + lane);
	}

	[Fact]
	public void A10_ALossPaysTheScoreGoldOnlyAndSavesNoStars_A9RestartGoesBackToTheShop()
	{
		Boot();
		StartRound();
		int gold = ItemManager.singleton.gold;
		Zoo6.singleton.score = 30;
		Overload();
		Assert.Equal("over", App.str);
		// A loss adds only getScore2Gold(30), with no award gold per star.
		Assert.Equal(gold + Zoo6.singleton.formulaInfo.getScore2Gold(30), ItemManager.singleton.gold);
		Assert.Equal(0, PlayerPrefs.GetInt("s00-1"));
		// The unlock key reads as empty, so level 0-2 stays locked.
		Assert.Equal("", PlayerPrefs.GetString("guanka0-2"));
		Assert.False(Zoo6Scene.Get<SceneInfo>(Level2).info2.iskey);

		// Restart goes back to the same level's shop with the spear already empty, and the shop's
		// Start begins a new round.
		Zoo6Scene.Tap(Zui + "/gameoverwin/_restart");
		Assert.Equal("shop0", App.str);
		Assert.True(App.singleton.isPlaying);
		Assert.Equal(0, Spear.childCount);
		Zoo6Scene.Tap(Zui + "/shop0/_Start");
		Assert.Equal("game", App.str);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void A8_PauseFreezesTheRoundAndResumeGoesOn_IllegalMovesThrow()
	{
		Boot();
		StartRound();
		Zoo6Scene.Tap(Zui + "/mainPanel/_Zoo4pause");
		Assert.Equal("pause", App.str);
		Assert.True(App.singleton.isPause);
		Assert.True(AudioListener.pause);
		Assert.True(Shown(Zui + "/pausePanel/_resume"));
		// The pause stops game time: App.singleton.timeScale reads 0 while the guanmen Animation
		// still reports that it is playing.
		Assert.Equal(0, App.singleton.timeScale);
		Assert.True(Zoo6Scene.Get<Animation>("guanmen").isPlaying);
		// App refuses moves that don't fit its state. In pause, pause and play throw, and after
		// resume, resume and quit throw.
		Assert.Throws<Exception>(() => App.singleton.pause());
		Assert.Throws<Exception>(() => App.singleton.play());

		Zoo6Scene.Tap(Zui + "/pausePanel/_resume");
		Assert.Equal("game", App.str); // the Back key pauses again
		Assert.True(App.singleton.isPlaying);
		Assert.False(AudioListener.pause);
		Assert.False(Shown(Zui + "/pausePanel/_resume"));
		Assert.Throws<Exception>(() => App.singleton.resume());
		Assert.Throws<Exception>(() => App.singleton.quit());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void A9_LeavingFromPauseEndsTheRoundAndSavesIt()
	{
		Boot();
		StartRound();
		// One thrust puts an animal on the spear, so clearing it on leaving can be checked.
		Zoo6Scene.Thrust("game/PikeInput/button1");
		Zoo6Scene.Tap(Zui + "/mainPanel/_Zoo4pause");
		Zoo6Scene.Tap(Zui + "/pausePanel/_gotoMenu");
		Assert.Equal("start", App.str);
		Assert.True(App.singleton.isDoNothing);
		Assert.Null(Zoo6.singleton.sceneGO);
		// The spear and the saves are only checked after the loop has run again.
		Run(0.1f);
		Assert.Equal(0, Spear.childCount);
		// Leaving saves the in-round flag as false and writes items.xml, which the first boot had
		// deleted (A1).
		Assert.False(Serialization.read<bool>("g_isGameing"));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "items.xml")));
		Assert.True(Shown(Zui + "/startPanel/_start"));

		// each screen's own back button: the map's, the item shop's, the gold shop's
		TapTo("startPanel/_start", "scene");
		TapTo("scenePanel/_SceneBack", "start");
		PickAgain(Level1);
		TapTo("shop0/_GotoShop1", "shop1");
		TapTo("shop1/back/_Shop1Back", "shop0");
		TapTo("shop0/_Shop0Back", "scene");
		Assert.True(App.singleton.isDoNothing);
		Assert.Empty(Engine.errors);
	}

	/// <summary>A tap on a button under zui, and the screen it leads to.</summary>
	static void TapTo(string button, string screen)
	{
		Zoo6Scene.Tap(Zui + "/" + button);
		Assert.Equal(screen, App.str);
	}

	/// <summary>Back to the map from the menu, and a tap on a level there: its shop opens.</summary>
	static void PickAgain(string level)
	{
		Zoo6Scene.Tap(Zui + "/startPanel/_start");
		Zoo6Scene.Tap(level);
		Assert.Same(Zoo6Scene.Get<SceneInfo>(level), Zoo6.singleton.currSceneInfo);
		Assert.Equal("shop0", App.str);
	}

	[Fact]
	public void A9_OneSessionGoesOn_NextPlaysTheGuidedLevelAndAfterAWinALossAndALeaveTheMapPicksAgain()
	{
		Boot();
		StartRound();
		Zoo6.singleton.score = 30;
		AnimalBuilder.singleton.level = Zoo6.singleton.currSceneInfo.passLevel - 1;
		ThrustEveryLane();
		Zoo6Scene.Tap(Zui + "/gameoverwin/chenggong_shibai/_nextScene");
		Zoo6Scene.Tap(Zui + "/shop0/_Start");
		for (int i = 0; i < 3; i++) Click(); // 0-2's goal panel, then its two guide pages
		Assert.True(App.singleton.isPlaying);
		// A thrust in one lane takes exactly one queued animal, and no new row comes while the
		// other lanes have no room.
		int queued = AnimalBuilder.singleton.GetComponentsInChildren<Animal>().Length;
		Zoo6Scene.Thrust("game/PikeInput/button3");
		Assert.Equal(queued - 1, AnimalBuilder.singleton.GetComponentsInChildren<Animal>().Length);
		// Score and level are set again for 0-2, so the two remaining lanes make room in every
		// queue, the round is won, and level 0-3 unlocks.
		Zoo6.singleton.score = 30;
		AnimalBuilder.singleton.level = Zoo6.singleton.currSceneInfo.passLevel - 1;
		Zoo6Scene.Thrust("game/PikeInput/button1");
		Zoo6Scene.Thrust("game/PikeInput/button5");
		Assert.Equal("over", App.str);
		Assert.Equal("true", PlayerPrefs.GetString("guanka0-3"));

		Zoo6Scene.Tap(Zui + "/gameoverwin/_BackMenu"); // won: the menu
		PickAgain(Level1);
		Zoo6Scene.Tap(Zui + "/shop0/_Start");
		// Two animals of q1's next team, plus the third the thrust adds from q1, give a removing
		// thrust and combo 1. The same on q2 gives combo 2.
		Skewer(Next("q1"), Next("q1"));
		Zoo6Scene.Thrust("game/PikeInput/button1");
		Skewer(Next("q2"), Next("q2"));
		Zoo6Scene.Thrust("game/PikeInput/button3");
		Assert.Equal(2, Pike.singleton.combo);
		Assert.NotNull(GameObject.Find("combo(Clone)"));
		// A loss by overload ends the round even while a combo is running.
		Overload("button5");
		Assert.Equal("over", App.str);

		Zoo6Scene.Tap(Zui + "/gameoverwin/_gotoScenePanle"); // lost: the map
		Zoo6Scene.Tap(Level2);
		Assert.Same(Zoo6Scene.Get<SceneInfo>(Level2), Zoo6.singleton.currSceneInfo);
		Assert.Equal("shop0", App.str);
		Zoo6Scene.Tap(Zui + "/shop0/_Start");
		for (int i = 0; i < 3; i++) Click();
		Zoo6Scene.Tap(Zui + "/mainPanel/_Zoo4pause");
		Zoo6Scene.Tap(Zui + "/pausePanel/_gotoMenu"); // left: the menu
		PickAgain(Level1);
		Assert.Empty(Engine.errors);
	}

	/// <summary>The endless button, locked, shows the purchase popup; the test then makes the call a
	/// paid purchase would make.</summary>
	static void UnlockEndless()
	{
		Zoo6Scene.Tap(Zui + "/startPanel/_wuxian");
		// The unlock call is made directly with the same product id the popup asked for in A7.
		Zoo6Scene.Get<jihuoGuanka>(Zui + "/jihuo").SMSJieSuoSucess("com.cymenex.jiesuo");
	}

	static void StartEndless()
	{
		// Once endless is unlocked, its button opens shop2, and StartWuXian there starts the
		// round.
		Zoo6Scene.Tap(Zui + "/startPanel/_wuxian");
		Zoo6Scene.Tap(Zui + "/shop2/StartWuXian");
	}

	[Fact]
	public void A7_EndlessIsBehindThePurchaseThenItsRoundStartsFromTheUpgradeShop()
	{
		Boot();
		int gold = ItemManager.singleton.gold;
		Zoo6Scene.Tap(Zui + "/startPanel/_wuxian");
		// While the purchase popup shows, the menu's start collider is disabled.
		Assert.True(Zoo6Scene.Obj(Zui + "/jihuo").activeSelf);
		Assert.False(Zoo6Scene.Get<Collider>(Zui + "/startPanel/_start").enabled);
		Zoo6Scene.Tap(Zui + "/jihuo/_jihuo");
		// Tapping the popup only records the purchase request; nothing unlocks until
		// SMSJieSuoSucess is called.
		Assert.Contains("buyOnSMS(com.cymenex.jiesuo,unlock,6)", monkeyMoney.requests);
		Assert.False(SceneManager.singleton.wuxian);
		Assert.Equal("start", App.str);

		Zoo6Scene.Get<jihuoGuanka>(Zui + "/jihuo").SMSJieSuoSucess("com.cymenex.jiesuo");
		Assert.Equal("true", PlayerPrefs.GetString("wuxian"));
		// The unlock also adds 4000 gold.
		Assert.Equal(gold + 4000, ItemManager.singleton.gold);
		Assert.False(Zoo6Scene.Obj(Zui + "/jihuo").activeSelf);
		Assert.True(Zoo6Scene.Get<Collider>(Zui + "/startPanel/_start").enabled);

		Zoo6Scene.Tap(Zui + "/startPanel/_wuxian");
		Assert.Equal("shop2", App.str);
		Assert.Equal("wuxian", Zoo6UI.singleton.banben);
		TapTo("shop2/_Shop2GotoShop1", "shop1");
		TapTo("shop1/back/_Shop1Back", "shop2");
		TapTo("shop2/_Shop2Back", "start");
		Zoo6Scene.Tap(Zui + "/startPanel/_wuxian");
		Zoo6Scene.Tap(Zui + "/shop2/StartWuXian");
		Assert.Equal("game", App.str);
		Assert.True(App.singleton.isPlaying);
		// An endless round has passLevel -1 and starts with the same 12 animals as a level.
		Assert.Equal(-1, Zoo6.singleton.currSceneInfo.passLevel);
		Assert.Equal(12, AnimalBuilder.singleton.GetComponentsInChildren<Animal>().Length);
		// At the start of an endless round, every item's count is 1.
		Assert.All(ItemManager.singleton.itemsObjects, g => Assert.Equal(1, g.GetComponent<Item>().info.count));
		Assert.Contains("MobclickAgentEvent(enter_wujin)", monkeyMoney.requests);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void A11_ReviveSpendsGoldAndClearsTheSpear_ShortOfGoldNoEndsTheRoundOnTheBoard()
	{
		Boot();
		UnlockEndless();
		StartEndless();
		int gold = ItemManager.singleton.gold;
		// In endless mode an overload opens the revive panel (App.str help) and pauses, instead of
		// ending the round.
		Overload();
		Assert.Equal("help", App.str);
		Assert.True(App.singleton.isPause);
		// The price is (level + 1) × chongshengjishu: at level 0 it is chongshengjishu itself, and
		// at level 2 it is three times that.
		int price = (AnimalBuilder.singleton.level + 1) * GameUI.singleton.chongshengjishu;
		Assert.Equal(price, Zoo6Scene.Get<numTexture>(Zui + "/renascencePanel/Di1/gold").NumInt);
		Zoo6Scene.Tap(Zui + "/renascencePanel/_Yes");
		Assert.Equal("game", App.str);
		Assert.True(App.singleton.isPlaying);
		Assert.Equal(gold - price, ItemManager.singleton.gold);
		Assert.Equal(0, Spear.childCount);
		Assert.Equal(1, Accomplishments.singleton.fuhuo);

		// With 5 gold the price can't be paid, so Yes switches GameUI to chongzhi and shows Di2,
		// and no gold is taken.
		ItemManager.singleton.gold = 5;
		Zoo6.singleton.score = 40;
		Overload("button3");
		Zoo6Scene.Tap(Zui + "/renascencePanel/_Yes");
		Assert.Equal("chongzhi", GameUI.singleton.str);
		Assert.True(Shown(Zui + "/renascencePanel/Di2"));
		Assert.Equal(5, ItemManager.singleton.gold);
		Zoo6Scene.Tap(Zui + "/renascencePanel/_Yes"); // to Shop1, whose back button comes back to this panel
		Assert.Equal("shop1", App.str);
		Zoo6Scene.Tap(Zui + "/shop1/back/_Shop1Back");
		Assert.Equal("help", App.str);
		// Escape is pressed with the platform set to Android, as in A3.
		Application.platform = RuntimePlatform.Android;
		Back(); // gives up the revive, as No does
		Assert.Equal("over", App.str);
		// Giving up the revive ends the round and saves its score under ScorePlayer1.
		Assert.Equal(Zoo6.singleton.score, PlayerPrefs.GetInt("ScorePlayer1"));
		Assert.Empty(Engine.errors);
	}

	static void Back()
	{
		// The loop runs 0.2 s after the press, so the game has handled the key before the next
		// assert.
		Input.PressKey(KeyCode.Escape);
		Run(0.2f);
	}

	[Fact]
	public void A3_TheAndroidBackKeyStepsBackFromShopToMapToMenuAndQuits()
	{
		Application.platform = RuntimePlatform.Android;
		Boot();
		Zoo6Scene.Tap(Zui + "/startPanel/_start");
		Zoo6Scene.Tap(Level1);
		Back();
		Assert.Equal("scene", App.str);
		Assert.True(App.singleton.isDoNothing);
		Back();
		Assert.Equal("start", App.str);
		Assert.True(Shown(Zui + "/startPanel/_start"));
		// Only the third Back, pressed on the menu, requests a quit.
		Assert.False(Application.quitRequested);
		Back();
		Assert.True(Application.quitRequested);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void A3_TheAndroidBackKeyPausesARoundThenLeavesIt()
	{
		Application.platform = RuntimePlatform.Android;
		Boot();
		StartRound();
		Back();
		Assert.Equal("pause", App.str);
		Assert.True(App.singleton.isPause);
		Back();
		Assert.Equal("start", App.str);
		Assert.True(App.singleton.isDoNothing);
		Assert.False(Application.quitRequested);
		Assert.Empty(Engine.errors);
	}

	/// <summary>The team of the animal a thrust in this lane takes next.</summary>
	static int Next(string queue)
	{
		// The next animal is the one with the lowest world y. An empty queue makes First throw
		// InvalidOperationException.
		return AnimalBuilder.singleton.transform.Find("root/" + queue).GetComponentsInChildren<Animal>().OrderBy(a => a.transform.position.y).First().teamId;
	}

	[Fact]
	public void B4_RemovingThrustsInARowRaiseTheComboAndShowItsPopup()
	{
		Boot();
		StartRound();
		// Two of the lane's next team go on the spear and the thrust adds a third, so the run is
		// removed and combo becomes 1.
		Skewer(Next("q1"), Next("q1"));
		Zoo6Scene.Thrust("game/PikeInput/button1");
		Assert.Equal(1, Pike.singleton.combo);
		Skewer(Next("q2"), Next("q2"));
		Zoo6Scene.Thrust("game/PikeInput/button3");
		Assert.Equal(2, Pike.singleton.combo);
		// At combo 2 the popup's number reads 1, one less than the combo.
		Assert.Equal(1, Zoo6Scene.Get<numTexture>("prefabs/combo/num").NumInt);
		Assert.Same(Pike.singleton.s1[0], Pike.singleton.audio.clip);
		Assert.NotNull(GameObject.Find("combo(Clone)"));
		// The spear is empty after the two removals, so this thrust adds one lone animal, removes
		// nothing, and combo drops to 0.
		Zoo6Scene.Thrust("game/PikeInput/button5");
		Assert.Equal(0, Pike.singleton.combo);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void B5_AGainOfTenOrMoreSendsCoinsThatShowTheRoundsGold()
	{
		Boot();
		StartRound();
		// Three of q1's next team plus the one the thrust adds form a single equal run, worth at
		// least 10.
		Skewer(Next("q1"), Next("q1"), Next("q1"));
		Zoo6Scene.Thrust("game/PikeInput/button1");
		Assert.True(Zoo6.singleton.score >= 10);
		// The gold display stays 0 until the coins arrive, then shows score / 10 in integer
		// division. For example, a score of 25 shows 2.
		Assert.Equal(0, Zoo6Scene.Get<numTexture>(Zui + "/mainPanel/gold").NumInt);
		Run(3);
		Assert.Equal(Zoo6.singleton.score / 10, Zoo6Scene.Get<numTexture>(Zui + "/mainPanel/gold").NumInt);
		Assert.Equal(Zoo6.singleton.score / 10, Zoo6UI.singleton.tempgold);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void A2_TheLogoFadesOutAfterItsShowTimeOrAtOnceWhenTouched()
	{
		Boot();
		var logo = Zoo6Scene.Get<Renderer>(Zui + "/logo");
		// The logo is still shown at 1.5 s, and by 3 s its alpha is 0 and its renderer is off.
		Run(1.5f);
		Assert.True(logo.enabled);
		Run(1.5f);
		Assert.Equal(0, logo.material.GetColor("_TintColor").a);
		Assert.False(logo.enabled);

		Engine.Reset();
		ResetStatics();
		Boot();
		logo = Zoo6Scene.Get<Renderer>(Zui + "/logo");
		// On a fresh boot, a tap hides the logo within 0.6 s, long before its 3 s show would end.
		Zoo6Scene.Tap(Zui + "/logo");
		Run(0.6f);
		Assert.False(logo.enabled);
		Assert.Empty(Engine.errors);
	}

	/// <summary>A drag across the map, above its levels, from one world x to another.</summary>
	static void Swipe(float fromX, float toX)
	{
		// Six samples, i = 0 to 5, go from fromX to toX at world y 2.5. Each is turned into screen
		// pixels through the viewport point and held for one 1/30 s step. For example, Swipe(5, 1)
		// moves 0.8 in world x per step.
		for (int i = 0; i <= 5; i++)
		{
			Vector3 v = Camera.main.WorldToViewportPoint(new Vector3(fromX + (toX - fromX) * i / 5, 2.5f, 0));
			Input.mousePosition = new Vector3(v.x * Screen.width, v.y * Screen.height, 0);
			Input.SetMouseButton(0, true);
			Engine.Step(1f / 30);
		}
		// After release, the loop runs 1 s before callers read the map's position and index.
		Input.SetMouseButton(0, false);
		Run(1);
	}

	[Fact]
	public void A4_LevelModeOpensTheMapAndASwipeMovesToTheNextUnlockedGroup()
	{
		PlayerPrefs.SetString("firstPlay", "false");
		PlayerPrefs.SetInt("sceneindex", 1); // a saved game that has unlocked group 1
		Boot();
		Zoo6Scene.Tap(Zui + "/startPanel/_start");
		Assert.Equal("guanka", Zoo6UI.singleton.banben);
		Assert.Contains("MobclickAgentEvent(enter_guanka)", monkeyMoney.requests);
		// The map opens on group 0 even though the save has unlocked group 1.
		Assert.Equal(0, SceneManager.singleton.index);

		var map = Zoo6Scene.Obj(Zui + "/scenePanel/BigScene").transform;
		float x = map.position.x;
		Swipe(1, 1.5f); // too short for a swipe: the map follows the finger a little to the right
		Assert.True(map.position.x > x);
		Assert.Equal(0, SceneManager.singleton.index);
		// A swipe to the left moves to group 1 and places that group at the centre marker's x.
		Swipe(5, 1);
		Assert.Equal(1, SceneManager.singleton.index);
		Assert.Equal(Zoo6Scene.Obj(Zui + "/scenePanel/centre").transform.position.x, map.Find("1").position.x);
		Assert.Equal(1, map.Find("1/1-1").GetComponent<SceneInfo>().lishudaguan);
		Assert.Equal(1, Zoo6Scene.Get<numTexture>(Zui + "/scenePanel/guankaming").NumInt);
		// A second left swipe stays on group 1, because no later group is unlocked.
		Swipe(5, 1);
		Assert.Equal(1, SceneManager.singleton.index);

		// Swiping back returns to group 0, and Find then gives null for group 1, since Find skips
		// destroyed children.
		Swipe(1, 5);
		Assert.Equal(0, SceneManager.singleton.index);
		Assert.Null(map.Find("1"));
		Assert.Empty(Engine.errors);
	}

	/// <summary>A click where no collider is.</summary>
	static void Click() { Zoo6Scene.TapAt(new Vector3(-6, 4.5f, 0)); }

	[Fact]
	public void B6_TheGoalPanelThenTheGuidePagesHoldTheRoundUntilClickedThrough()
	{
		PlayerPrefs.SetString("firstPlay", "false");
		PlayerPrefs.SetString("guanka0-2", "true"); // a saved game that has unlocked level 0-2
		Boot();
		StartRound(Level2);
		// The goal panel keeps the round paused, even after a full second, until a click.
		Assert.True(App.singleton.isPause);
		Assert.True(Shown(Zui + "/benjumubiao/mubiao"));
		Assert.Equal(Zoo6.singleton.currSceneInfo.passLevel, Zoo6Scene.Get<numTexture>(Zui + "/benjumubiao/mubiao").NumInt);
		Run(1);
		Assert.True(App.singleton.isPause);
		Click();
		Assert.False(Shown(Zui + "/benjumubiao/mubiao"));
		// After the click, the level's MuBiao component is disabled.
		Assert.False(Zoo6Scene.Get<MuBiao>(Level2).enabled);

		Assert.True(App.singleton.isPause);
		Assert.True(Shown(Zui + "/xinshouyindao/page1"));
		Click();
		Assert.False(Shown(Zui + "/xinshouyindao/page1"));
		Assert.True(Shown(Zui + "/xinshouyindao/page2"));
		Click();
		Assert.False(Shown(Zui + "/xinshouyindao/page2"));
		Assert.True(App.singleton.isPlaying);
		// Once the last guide page closes, the round plays with two animals already on the spear.
		Assert.Equal(2, Spear.childCount);
		Assert.Empty(Engine.errors);
	}

	/// <summary>Level 0-2 of a saved game, its goal and guide clicked through, its queues taken as a
	/// tutorial's: the spear holds PikeAnimal's two animals of team 1.</summary>
	static void TutorialRound()
	{
		PlayerPrefs.SetString("firstPlay", "false");
		PlayerPrefs.SetString("guanka0-2", "true");
		Boot();
		StartRound(Level2);
		for (int i = 0; i < 3; i++) Click();
		AnimalBuilder.singleton.tag = "jiaoxue";
	}

	[Fact]
	public void B6_ATutorialThrustThatLeavesAnimalsShowsRetryAndAClickRestarts()
	{
		TutorialRound();
		// 3 - team swaps 1 and 2. If q1's next team is 1, the skewered animal is team 2, so no run
		// of three forms.
		Skewer(3 - Next("q1")); // 1, 1, the other team: something stays on the spear
		Zoo6Scene.Thrust("game/PikeInput/button1");
		Assert.True(Shown(Zui + "/xinshouyindao/chonglai"));
		Click();
		Assert.False(Shown(Zui + "/xinshouyindao/chonglai"));
		// After the retry click, the spear is back to its two starting animals and the round goes
		// on.
		Assert.Equal(2, Spear.childCount);
		Assert.Equal("game", App.str);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void B6_HelpPagesThroughItsPicturesThenShowsTheMenuAgain()
	{
		Boot();
		Zoo6Scene.Tap(Zui + "/startPanel/_help");
		// Help hides the start button, and it shows again only after the second click.
		Assert.False(Shown(Zui + "/startPanel/_start"));
		Click();
		Assert.False(Shown(Zui + "/startPanel/_start"));
		Click();
		Assert.True(Shown(Zui + "/startPanel/_start"));
		Assert.Empty(Engine.errors);
	}
}
