using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Steps;

public class ProgressTests : Game
{
	/// <summary>A round from the shop that is open, Shop0 or in endless mode Shop2, level 0-2's goal and
	/// guide pages clicked through, ended as the spear or the revive panel ends it.</summary>
	static void Round(int score, bool win, int layer = 0)
	{
		Tap(App.str == "shop2" ? Shop2Panel + "/StartWuXian" : Shop0Panel + "/_Start");
		// At most five taps, and the loop stops as soon as the pause ends, so a level with fewer
		// pages gets fewer taps.
		for (int i = 0; i < 5 && App.singleton.isPause; i++) TapAt(new Vector3(7, 2, 0));
		// Layer and score are set before gameover reads them, so this skips real play; in endless
		// mode the layer becomes the leaderboard's layer entry.
		AnimalBuilder.singleton.level = layer;
		Zoo6.singleton.score = score;
		Zoo6.singleton.gameover(win);
	}

	/// <summary>The result screen's restart: the same level's shop again.</summary>
	static void Again() { Tap(Zui + "/gameoverwin/_restart"); }

	[Fact]
	public void E1_WonLevelUnlocksNextAndNextGroupAndKeepsBestStars()
	{
		Load();
		OpenShop0(); // stars at 10, 25, 45
		Round(30, true);
		Assert.Equal("true", PlayerPrefs.GetString("guanka0-2"));
		Assert.NotNull(Get<Button3d>(Level2));
		// A score of 30 clears the 10 and 25 thresholds but not 45, so the level gets 2 stars.
		Assert.Equal(2, PlayerPrefs.GetInt("s00-1"));

		Tap(Zui + "/gameoverwin/_BackMenu");
		OpenShop0();
		Round(12, true);
		// The second win scores 12, worth only 1 star, yet the saved 2 stays because only the best
		// count is kept.
		Assert.Equal(2, PlayerPrefs.GetInt("s00-1"));

		for (int i = 3; i <= 9; i++) PlayerPrefs.SetString("guanka0-" + i, "true"); // a saved game up to 0-9
		PlayerPrefs.SetString("wuxian", "true"); // that has bought endless mode, which opens big levels 2+
		Restart();
		OpenShop0(Zui + "/scenePanel/BigScene/0/0-9");
		Round(50, true); // the group's last level opens the next group
		Assert.Equal("true", PlayerPrefs.GetString("daguanka1"));
		Assert.Equal("true", PlayerPrefs.GetString("guanka1-1"));
		// Group 1 is the second group of levels, the one the 0-9 win has just opened.
		Assert.Equal(1, PlayerPrefs.GetInt("sceneindex"));
		Assert.True(MonkeySceneManager.G_MonkeySceneManager.Get_SceneInfo("1", 1).info2.iskey);
		Run(1); // the map slides to the new group
		Assert.Equal(1, Shown(Zui + "/scenePanel/guankaming"));
		Tap(Zui + "/gameoverwin/chenggong_shibai/_nextScene");
		Assert.Equal("1-1", Zoo6.singleton.currSceneInfo.name);
		Assert.Equal("shop0", App.str);
		Tap(Shop0Panel + "/_Start");
		// Only a real thrust moves the state from the shop to game, so the state is checked after
		// it.
		Zoo6Scene.Thrust("game/PikeInput/button3");
		Assert.Equal("game", App.str);
		Assert.Equal(1, Pike.singleton.animalRoot.childCount);

		Restart();
		Tap(Zui + "/startPanel/_start"); // the map: its levels read what was saved
		Assert.True(Get<SceneInfo>(Level2).info2.iskey);
		Assert.Equal(2, Get<SceneInfo>(Level1).starCount);
		Assert.Equal(1, SceneManager.singleton.sceneindex);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void E2_EachKindOfAchievementUnlocksOnceIsSavedAndRaisesTheScoreBonus()
	{
		PlayerPrefs.SetString("wuxian", "true"); // endless mode bought
		Load();
		var acc = Accomplishments.singleton;
		Tap(Zui + "/startPanel/_gotochengjiu"); // the board, scrolled by touch, and back to the menu
		Assert.Equal("chengjiu", App.str);
		Assert.True(acc.gongneng);
		Tap(Zui + "/chengjiubang/_ChengJiuBack");
		Assert.Equal("start", App.str);
		Assert.False(acc.gongneng);
		Tap(Endless); // an endless round
		Tap(Shop2Panel + "/StartWuXian");
		Zoo6.singleton.score = 150;                         // score 100
		Pike.singleton.combo = 3;                           // a third removing thrust in a row
		Pike.singleton.SendMessage("lianjichengjiu");
		ItemManager.singleton.addGold(1500);                // gold 2000
		MonkeySceneManager.G_MonkeySceneManager.ShowRenaScencePanel(); // the spear overflows: revive
		GameUI.singleton.ShowInfo();
		Zoo6.singleton.gotoRenascencePanel();
		Tap(Zui + "/renascencePanel/_Yes");
		SceneManager.singleton.guankachengjiu(MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_Scene("suoyouchengjiu/xinshouyindao"));
		Zoo6UI.singleton.gotoShop2();                       // every item and the wildcard upgraded once
		foreach (var row in new[] { "ItemA", "ItemB", "ItemC", "ItemE", "ItemF" }) Tap(Zui + "/shop2/_Items/" + row + "/_Upgrade");

		var names = new[] { "defen", "lianji", "jinbi", "fuhuo", "xinshouyindao", "daoju" };
		Assert.All(names, n => Assert.True(Serialization.read<bool>(n), n));
		Assert.All(names, n => Assert.Same(acc.ma2, Get<Renderer>(Zui + "/chengjiubang/suoyouchengjiu/" + n + "/chengjiubang_guan").sharedMaterial));
		Assert.Equal(6, acc.chengjiushu);
		// Six kinds of achievement, worth 2 through 7, add up to a bonus of 27.
		Assert.Equal(2 + 3 + 4 + 5 + 6 + 7, acc.chengjiujiangli);
		Zoo6.singleton.score = 500;
		ItemManager.singleton.addGold(10);
		// Raising the score and gold again unlocks nothing new, so the sum stays at 27.
		Assert.Equal(27, acc.chengjiujiangli);

		Restart();
		Assert.Equal(27, Accomplishments.singleton.chengjiujiangli);
		OpenShop0();
		Round(1000, false);
		// A losing round of 1000 shows 1000 plus 10 per bonus point: 1000 + 270 = 1270.
		Assert.Equal(1000 + 10 * 27, Shown(Zui + "/gameoverwin/jilv_score"));
		Assert.Empty(Engine.errors);
	}

	static string[] Rows(string list, int n)
	{
		// The rows are read from a private list field by name, because the board does not expose
		// them.
		var f = typeof(ChartsBoard).GetField(list, BindingFlags.Instance | BindingFlags.NonPublic);
		return ((List<string>)f.GetValue(ChartsBoard.singleton)).Take(n).ToArray();
	}

	[Fact]
	public void E3_ChartsBoardKeepsLocalTopTenAndShowsTheWorldServersReply()
	{
		PlayerPrefs.SetString("wuxian", "true");
		Load();
		Tap(Endless);
		Round(300, false, 3);
		Again();
		Round(900, false, 9);
		Again();
		Round(500, false, 5);
		// Only three rounds were played, so the saved slots hold them best first, and the fourth
		// slot is still 0.
		Assert.Equal(new[] { 900, 500, 300, 0 }, Enumerable.Range(1, 4).Select(i => PlayerPrefs.GetInt("ScorePlayer" + i)));

		Tap(Zui + "/gameoverwin/_BackMenu");
		Tap(Zui + "/startPanel/_Board");
		Run(0.1f);
		Assert.Equal(new[] { "900", "500", "300", "0" }, Rows("m_PointStringList", 4));
		Tap(Zui + "/paihangbang/phb_bendikuang/_localBoardLayer");
		// The layer view lists the layers passed to Round, in the same order as their scores.
		Assert.Equal(new[] { "9", "5", "3", "0" }, Rows("m_PointStringList", 4));

		Tap(Zui + "/paihangbang/_worldBoard");
		Tap(Zui + "/paihangbang/phb_shijiekuang/_worldBoardScore");
		// Opening the world board and its score tab each send one request, with the arguments 1
		// and 2.
		Assert.Equal(new[] { "CGMGetScore(1)", "CGMGetScore(2)" }, monkeyMoney.requests.Where(r => r.StartsWith("CGMGetScore")));
		// the server never answers here: its reply, as the bridge would hand it to the board
		ChartsBoard.singleton.SendMessage("WorldBillBoard_EndListPointLoaded", "0~1~1200~ann?0~2~800~?");
		Run(0.1f);
		// Records are split by "?" and fields by "~"; the second record has an empty name and
		// shows as "Player".
		Assert.Equal(new[] { "ann", "Player" }, Rows("m_NameStringList", 2));
		Assert.Equal(new[] { "1200", "800" }, Rows("m_PointStringList", 2));
		Tap(Zui + "/paihangbang/phb_shijiekuang/_worldBoardLayer");
		ChartsBoard.singleton.SendMessage("WorldBillBoard_EndListNumberLoaded", "0~1~30~cid?"); // a shorter list replaces the longer one
		Assert.Equal(new[] { "30", "0" }, Rows("m_PointStringList", 2));

		Tap(Zui + "/paihangbang/_changeNameBT");
		// An empty name closes the panel without sending any request to the bridge.
		MonkeySceneManager.stringToName = ""; // the player clears the name and confirms
		Run(0.1f);
		Tap(Zui + "/paihangbang/nikename_ui/_changename");
		Assert.DoesNotContain(monkeyMoney.requests, r => r.StartsWith("CGMChangeNickNameUser"));
		Assert.False(Obj(Zui + "/paihangbang/nikename_ui").activeSelf);
		Tap(Zui + "/paihangbang/_changeNameBT");
		MonkeySceneManager.stringToName = "Bob";
		Tap(Zui + "/paihangbang/nikename_ui/_changename");
		Assert.Contains("CGMChangeNickNameUser(Bob)", monkeyMoney.requests);
		Tap(Zui + "/paihangbang/_BoardBack");
		Assert.Equal("start", App.str);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void E4_LeaderboardKeepsBestEntriesSortedInItsFile()
	{
		Load(); // room for 3
		foreach (var (name, score) in new[] { ("ann", 50), ("bob", 80), ("cid", 20), ("dan", 60), ("eve", 10) })
			Get<Leaderboards>("leaderboards").addLeaderboard(new LeaderboardInfo(name, score, score.ToString()));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "leaderboards.xml")));

		Restart();
		Tap(Zui + "/startPanel/_leaderboard");
		Run(0.1f);
		var rows = Get<Leaderboards>("leaderboards").itemsBar.GetComponentsInChildren<TextMesh>().Select(t => t.text);
		// Of five entries, only the best three survive, in descending order, and they are read
		// back from the file after the restart.
		Assert.Equal(new[] { "bob", "80", "dan", "60", "ann", "50" }, rows);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void E5_ShareButtonsAndAnalyticsReachTheBridge()
	{
		Load();
		foreach (var b in new[] { "_fenxiang", "_shareQQkongjian", "_shareQQWeibo", "_shareWeibo", "_start" })
			Tap(Zui + "/startPanel/" + b);
		Assert.Equal(new[] { "UMShareAPP", "ShareQQkongjian", "ShareQQWeibo", "ShareWeibo", "MobclickAgentEvent(enter_guanka)" },
			monkeyMoney.requests.Skip(1).Select(r => r.StartsWith("Mob") ? r : r.Substring(0, r.IndexOf('('))));
		Assert.Empty(Engine.errors);
	}
}
