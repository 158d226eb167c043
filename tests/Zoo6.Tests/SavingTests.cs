/*
 * Checks persistence: Serialization's XML files in Application.persistentDataPath, ScoreInfo's
 * keep-the-best rule, GameInfoSerialize writing on quit, the MonkeyStoreGame snapshot in
 * PlayerPrefs, and the first-run wipe. Restart loads the scene again over the same stored data, so
 * whatever was written before it is what the new scene reads.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Steps;

public class SavingTests : Game
{
	[Fact]
	public void F1_SerializationRoundTripAndCorruptFileIsDropped()
	{
		var info = new LeaderboardInfo("ann", 120, "120");
		Serialization.save("board", info);
		var into = new LeaderboardInfo();
		Assert.True(Serialization.read("board", into));
		Assert.Equal("ann", into.name);
		Assert.Equal(120, into.score);

		// Key "board" is stored as board.xml. A file that cannot be parsed reads as null and is
		// deleted.
		string file = Path.Combine(Application.persistentDataPath, "board.xml");
		File.WriteAllText(file, "<not xml");
		Assert.Null(Serialization.read<LeaderboardInfo>("board"));
		Assert.False(File.Exists(file));
	}

	[Fact]
	public void F2_ScoreInfoKeepsTheHigherScoreAndGameInfoIsWrittenOnQuit()
	{
		new ScoreInfo(50).save("best");
		// A lower score does not overwrite: 30 after 50 leaves 50, while 70 replaces it.
		new ScoreInfo(30).save("best");
		Assert.Equal(50, new ScoreInfo().read("best").score);
		new ScoreInfo(70).save("best");
		Assert.Equal(70, new ScoreInfo().read("best").score);

		GameInfoSerialize saver = null;
		Engine.Load(() =>
		{
			new GameObject("App").AddComponent<App>().listeners = new List<GameObject>();
			saver = new GameObject("saver").AddComponent<GameInfoSerialize>();
		});
		saver.gameInfo = new ScoreInfo(70);
		// The quit after play writes the score into the file named by getFileName.
		App.singleton.play();
		Engine.Quit();
		Assert.Contains("<score>70</score>", File.ReadAllText(saver.getFileName()));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void F3_StoreGameSnapshotGoesToPlayerPrefsAndIsLoadedOnTheNextAwake()
	{
		Load();
		Zoo6.singleton.currSceneInfo = Get<SceneInfo>(Level2);
		MonkeySceneManager.G_MonkeySceneManager.ShowGameScene_A(true); // a level round is on
		int n = 0;
		foreach (var item in ItemManager.singleton.itemsObjects.Select(g => g.GetComponent<Item>()))
		{
			item.info.isLock = false;
			// Counts 1 to 4 in item order, so each skill slot's saved number shows which item it
			// came from.
			item.info.count = ++n;
		}
		MonkeyStoreGame.G_MonkeyStoreGame.g_isGameing = true; // as startGame leaves it
		MonkeyStoreGame.G_MonkeyStoreGame.g_name = "Ann";
		Zoo6.singleton.saveGameState(); // after a hit
		// The Level2 scene info must be saved as g_smallGuanka 1.
		Assert.Equal(1, PlayerPrefs.GetInt("g_smallGuanka"));
		Assert.Equal(new[] { 1, 2, 3, 4 }, Enumerable.Range(1, 4).Select(i => PlayerPrefs.GetInt("g_skill_" + i + "_num")));

		Restart();
		var store = MonkeyStoreGame.G_MonkeyStoreGame;
		Assert.True(store.g_isGameing);
		Assert.Equal("Ann", store.g_name);
		Assert.Equal(1, store.g_smallGuanka);
		Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { store.g_skill_1_num, store.g_skill_2_num, store.g_skill_3_num, store.g_skill_4_num });
		// -1 in g_zhuqian_shuiguo marks an empty spear slot, since nothing was on the spear.
		Assert.Equal(-1, store.g_zhuqian_shuiguo[1]); // an empty spear
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void F4_FirstRunWipesOldDataThenTheOtherPlayerPrefsKeysAreWrittenAndKept()
	{
		PlayerPrefs.SetInt("score", 99); // left by an earlier install
		Serialization.save("defen", true);
		// firstRun takes the first-launch path. It sets firstPlay to "false" and clears the
		// PlayerPrefs and saved files left from before.
		Load(firstRun: true);
		Assert.Equal("false", PlayerPrefs.GetString("firstPlay"));
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
		Assert.False(Serialization.isExist("defen"));
		Tap(Zui + "/startPanel/_start"); // the map: its open big level gives its item once
		Assert.Equal("true", PlayerPrefs.GetString("zengsong_ItemA"));
		// The first map visit gives ItemA 2 charges and sets its zengsong flag.
		Assert.Equal(2, ItemManager.singleton.getItem("ItemA").info.count);
		PlayerPrefs.SetInt("s00-1", 3); // resetting the levels clears their saved stars
		SceneManager.singleton.DeleteFile();
		Assert.False(PlayerPrefs.HasKey("s00-1"));
		// the CGM server's answer to the registration, as the bridge hands it over
		Obj("root").SendMessage("RegUserSetNickName", "Ann");
		Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
		// The count is set to 0 and saved, so after the restart the flag must block the gift: the
		// count stays 0, not 2.
		ItemManager.singleton.getItem("ItemA").info.count = 0;
		ItemManager.singleton.save();

		Restart(firstRun: true);
		Tap(Zui + "/startPanel/_start");
		// The restart must not wipe what was written since, so the stored name, the zero count and
		// the gift flag all survive.
		Assert.Equal("Ann", MonkeySceneManager.stringToName);
		Assert.Equal(0, ItemManager.singleton.getItem("ItemA").info.count);
		Assert.Equal("true", PlayerPrefs.GetString("zengsong_ItemA"));
		Assert.Empty(Engine.errors);
	}
}
