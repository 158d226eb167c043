using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ProgressTests : Game
{
	/// <summary>A round of the given level, as Shop0 or Shop2 starts it and the spear or the revive panel ends it.</summary>
	static void Round(SceneInfo level, int score, bool win, int layer = 0)
	{
		Zoo6.singleton.currSceneInfo = level;
		if (App.singleton.isPause) App.singleton.quit();
		App.singleton.play();
		AnimalBuilder.singleton.level = layer;
		Zoo6.singleton.score = score;
		Zoo6.singleton.gameover(win);
	}

	[Fact]
	public void E1_WonLevelUnlocksNextAndNextGroupAndKeepsBestStars()
	{
		var s = ProgressScene.Load();
		Round(s.level1, 250, true);
		Assert.Equal("true", PlayerPrefs.GetString("guanka0-2"));
		Assert.NotNull(s.level2.GetComponent<Button3d>());
		Assert.Equal(2, PlayerPrefs.GetInt("s00-1"));

		Round(s.level1, 120, true);
		Assert.Equal(2, PlayerPrefs.GetInt("s00-1"));

		Round(s.level2, 350, true); // the group's last level opens the next group
		Assert.Equal("true", PlayerPrefs.GetString("daguanka1"));
		Assert.Equal("true", PlayerPrefs.GetString("guanka1-1"));
		Assert.Equal(1, PlayerPrefs.GetInt("sceneindex"));
		Assert.True(MonkeySceneManager.G_MonkeySceneManager.Get_SceneInfo("1", 1).info2.iskey);
		Run(1); // the map slides to the new group
		Assert.Equal(1, s.Get<numTexture>("scenePanel/guankaming").NumInt);

		s = ProgressScene.Restart();
		Assert.True(s.level2.info2.iskey);
		Assert.Equal(2, s.level1.starCount);
		Assert.Equal(1, SceneManager.singleton.sceneindex);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void E2_EachKindOfAchievementUnlocksOnceIsSavedAndRaisesTheScoreBonus()
	{
		var s = ProgressScene.Load();
		var acc = Accomplishments.singleton;
		// an endless round with the round's panel up
		Zoo6UI.singleton.banben = "wuxian";
		Zoo6.singleton.currSceneInfo = s.endless;
		MonkeySceneManager.G_MonkeySceneManager.ShowGameScene_A(false, true);
		App.singleton.play();
		Zoo6.singleton.score = 150;                         // score 100
		Pike.singleton.combo = 3;                           // a third removing thrust in a row
		Pike.singleton.SendMessage("lianjichengjiu");
		ItemManager.singleton.addGold(1500);                // gold 2000
		MonkeySceneManager.G_MonkeySceneManager.ShowRenaScencePanel(); // the spear overflows: revive
		GameUI.singleton.ShowInfo();
		Zoo6.singleton.gotoRenascencePanel();
		s.Press("renascencePanel/Di1/_Yes");
		SceneManager.singleton.guankachengjiu(MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_Scene("suoyouchengjiu/xinshouyindao"));
		Zoo6UI.singleton.gotoShop2();                       // every item and the wildcard upgraded once
		foreach (var row in new[] { "ItemA", "ItemB", "ItemC", "ItemE", "ItemF" }) s.Press("shop2/_Items/" + row + "/_Upgrade");

		var names = new[] { "defen", "lianji", "jinbi", "fuhuo", "xinshouyindao", "daoju" };
		Assert.All(names, n => Assert.True(Serialization.read<bool>(n), n));
		Assert.All(names, n => Assert.Same(acc.ma2, s.Get<Renderer>("chengjiubang/suoyouchengjiu/" + n + "/chengjiubang_guan").sharedMaterial));
		Assert.Equal(6, acc.chengjiushu);
		Assert.Equal(2 + 3 + 4 + 5 + 6 + 7, acc.chengjiujiangli);
		Zoo6.singleton.score = 500;
		ItemManager.singleton.addGold(10);
		Assert.Equal(27, acc.chengjiujiangli);

		s = ProgressScene.Restart();
		Assert.Equal(27, Accomplishments.singleton.chengjiujiangli);
		Round(s.level1, 1000, false);
		Assert.Equal(1000 + 10 * 27, s.Get<numTexture>("gameoverwin/jilv_score").NumInt);
		Assert.Empty(Engine.errors);
	}

	static string[] Rows(string list, int n)
	{
		var f = typeof(ChartsBoard).GetField(list, BindingFlags.Instance | BindingFlags.NonPublic);
		return ((List<string>)f.GetValue(ChartsBoard.singleton)).Take(n).ToArray();
	}

	[Fact]
	public void E3_ChartsBoardKeepsLocalTopTenAndShowsTheWorldServersReply()
	{
		var s = ProgressScene.Load();
		Zoo6UI.singleton.banben = "wuxian";
		Round(s.endless, 300, false, 3);
		Round(s.endless, 900, false, 9);
		Round(s.endless, 500, false, 5);
		Assert.Equal(new[] { 900, 500, 300, 0 }, Enumerable.Range(1, 4).Select(i => PlayerPrefs.GetInt("ScorePlayer" + i)));

		s.Press("startPanel/_Board");
		Run(0.1f);
		Assert.Equal(new[] { "900", "500", "300", "0" }, Rows("m_PointStringList", 4));
		s.Press("paihangbang/phb_bendikuang/_localBoardLayer");
		Assert.Equal(new[] { "9", "5", "3", "0" }, Rows("m_PointStringList", 4));

		s.Press("paihangbang/_worldBoard");
		s.Press("paihangbang/phb_shijiekuang/_worldBoardScore");
		Assert.Equal(new[] { "CGMGetScore(1)", "CGMGetScore(2)" }, monkeyMoney.requests.Where(r => r.StartsWith("CGMGetScore")));
		// the server never answers here: its reply, as the bridge would hand it to the board
		ChartsBoard.singleton.SendMessage("WorldBillBoard_EndListPointLoaded", "0~1~1200~ann?0~2~800~?");
		Run(0.1f);
		Assert.Equal(new[] { "ann", "Player" }, Rows("m_NameStringList", 2));
		Assert.Equal(new[] { "1200", "800" }, Rows("m_PointStringList", 2));

		s.Press("paihangbang/_changeNameBT");
		MonkeySceneManager.stringToName = ""; // the player clears the name and confirms
		Run(0.1f);
		s.Press("paihangbang/nikename_ui/_changename");
		Assert.DoesNotContain(monkeyMoney.requests, r => r.StartsWith("CGMChangeNickNameUser"));
		Assert.False(s.zui.Find("paihangbang/nikename_ui").gameObject.activeInHierarchy);
		s.Press("paihangbang/_changeNameBT");
		MonkeySceneManager.stringToName = "Bob";
		s.Press("paihangbang/nikename_ui/_changename");
		Assert.Contains("CGMChangeNickNameUser(Bob)", monkeyMoney.requests);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void E4_LeaderboardKeepsBestEntriesSortedInItsFile()
	{
		var s = ProgressScene.Load(); // room for 3
		foreach (var (name, score) in new[] { ("ann", 50), ("bob", 80), ("cid", 20), ("dan", 60), ("eve", 10) })
			s.leaderboards.addLeaderboard(new LeaderboardInfo(name, score, score.ToString()));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "leaderboards.xml")));

		s = ProgressScene.Restart();
		s.Press("startPanel/_leaderboard");
		Run(0.1f);
		var rows = s.leaderboards.itemsBar.GetComponentsInChildren<TextMesh>().Select(t => t.text);
		Assert.Equal(new[] { "bob", "80", "dan", "60", "ann", "50" }, rows);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void E5_ShareButtonsAndAnalyticsReachTheBridge()
	{
		var s = ProgressScene.Load();
		foreach (var b in new[] { "_fenxiang", "_shareQQkongjian", "_shareQQWeibo", "_shareWeibo", "_start" })
			s.Press("startPanel/" + b);
		Assert.Equal(new[] { "UMShareAPP", "ShareQQkongjian", "ShareQQWeibo", "ShareWeibo", "MobclickAgentEvent(enter_guanka)" },
			monkeyMoney.requests.Skip(1).Select(r => r.StartsWith("Mob") ? r : r.Substring(0, r.IndexOf('('))));
		Assert.Empty(Engine.errors);
	}
}
