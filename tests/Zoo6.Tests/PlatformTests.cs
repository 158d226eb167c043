using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlatformTests : CheckedGame
{
	/// <summary>What the game writes to the log while the action runs.</summary>
	static string Log(Action action)
	{
		var old = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		Debug.enabled = true;
		try { action(); }
		finally { Debug.enabled = false; Console.SetOut(old); }
		return log.ToString();
	}

	[Fact]
	public void K_UIManagerClickVictoryAndFailShareOneSource()
	{
		var ui = W.Ui();
		ui.clickSound = new AudioClip(); ui.victory = new AudioClip(); ui.fail = new AudioClip();
		var source = ui.audio;
		source.loop = true;
		ui.playClickSound();
		Assert.True(source.isPlaying && source.clip == ui.clickSound && source.loop);
		ui.playVictory();
		Assert.True(source.isPlaying && source.clip == ui.victory && !source.loop);
		ui.playFail();
		Assert.Same(ui.fail, source.clip);
	}

	[Fact]
	public void K_BackgroundSoundPlaysItsTracksOnALoopAndStops()
	{
		var music = new GameObject("root").AddComponent<BackgroundSound>();
		music.background0 = new AudioClip(); music.background1 = new AudioClip(); music.background2 = new AudioClip();
		music.sounds = new[] { new AudioClip() };
		var source = music.audio;
		music.playBackground1();
		Assert.True(source.isPlaying && source.loop && source.clip == music.background1);
		music.playBackground2();
		Assert.Same(music.background2, source.clip);
		music.playSound(0); // a sound takes the music's place
		Assert.Same(music.sounds[0], source.clip);
		music.volume = 0.5f;
		Assert.Equal(0.5f, source.volume);
		music.stopSound();
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void K_SoundButtonsOnTheMenuMuteAndUnmuteTheApp()
	{
		W.Cam();
		PlayerPrefs.SetString("firstPlay", "false");
		App app = null;
		Engine.Load(() =>
		{
			var root = new GameObject("root");
			root.AddComponent<AudioSource>();
			app = root.AddComponent<App>();
			root.AddComponent<MonkeySceneManager>().menuSceneObj = new GameObject("menu");
			new GameObject("moregame"); new GameObject("men"); new GameObject("men1");
			var zui = new GameObject("zui");
			var game = zui.AddComponent<GameUI>();
			foreach (var name in new[] { "startPanel", "mainPanel", "gameoverwin", "pausePanel", "background", "renascencePanel", "chengjiubang", "paihangbang", "xinshouyindao" })
				new GameObject(name).transform.parent = zui.transform;
			var score = new GameObject("jilv_text");
			score.AddComponent<numTexture>();
			score.transform.parent = zui.transform.Find("gameoverwin");
			game.xinshouyindao = zui.transform.Find("xinshouyindao");
			var start = zui.transform.Find("startPanel");
			W.Box("_shengyin_on", start, Vector3.zero).AddComponent<Button3d>();
			W.Box("_shengyin_off", start, new Vector3(2, 0, 0)).AddComponent<Button3d>();
			new GameObject("input").AddComponent<TouchInput>();
		});
		var on = GameObject.Find("_shengyin_on");
		var off = GameObject.Find("_shengyin_off");
		Assert.True(on.renderer.enabled && !off.renderer.enabled); // the menu opens with sound on

		W.Tap(Vector3.zero);
		Assert.Equal(0f, app.audio.volume);
		Assert.True(off.collider.enabled && !on.collider.enabled);
		W.Tap(new Vector3(2, 0, 0));
		Assert.Equal(1f, app.audio.volume);
		Assert.True(on.renderer.enabled && !off.renderer.enabled);
		app.play(); app.pause(); app.quit(); // a round left from its pause hears again
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void L_PluginIOSOffIOSAndGameCenterWithoutSignIn()
	{
		PluginIOS.GetUDID(); PluginIOS.MacAddress(); PluginIOS.WaitAnimation(1); PluginIOS.Install("com.cymenex.");
		PluginIOS.Buy("daojuA"); PluginIOS.PurchaseTap(0); PluginIOS.GetAchievements();
		PluginIOS.SendAchievements("chengjiu.lianji5", 100); PluginIOS.ShowAWFull(); PluginIOS.closeAWFull();

		var center = new GameObject("GameCenter").AddComponent<GameCenter>();
		string log = Log(() =>
		{
			Engine.Step(0.1f);
			center.SendMessage("GameCenterControll");
		});
		Assert.Contains("Failed to authenticate", log);
		Assert.Contains("no authenticated", log);
		Assert.DoesNotContain("ShowLeaderboardUI", log);
	}

	[Fact]
	public void L_PrintOSInfoLogsPlatformCameraAndDevice()
	{
		W.Cam();
		string log = Log(() => new GameObject("info").AddComponent<PrintOSInfo>());
		Assert.Contains("platform=WindowsPlayer", log);
		Assert.Contains("Camera.main.pixelWidth=960", log);
		Assert.Contains("SystemInfo.deviceModel=", log);
	}
}
