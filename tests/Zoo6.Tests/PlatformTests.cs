/*
 * Covers the platform and audio glue: the single AudioSource that each sound manager reuses, the
 * menu's mute buttons, plugin calls made off iOS, the GameCenter component without sign-in, and
 * the device-info log. Tests that check logs wrap the action in Log. Log turns Debug on only for
 * that action and restores both Debug and the console writer afterwards, even if the action
 * throws.
 */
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
		// The old writer is kept so the finally block can put it back; without that, later tests
		// would write into this StringWriter.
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
		// loop is set to true first, so the next checks show that the click sound keeps it and the
		// victory sound turns it off.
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
	public void K_SoundButtonsOnTheMenuMuteAndUnmuteTheMusic()
	{
		const string Menu = "root/Main Camera/zui/startPanel/";
		PlayerPrefs.SetString("firstPlay", "false");
		Zoo6Scene.Load();
		// One frame at 30 fps lets the scene's start code run before the menu is read.
		Engine.Step(1f / 30);
		var music = BackgroundSound.singleton;
		music.playBackground0();
		var on = Zoo6Scene.Obj(Menu + "_shengyin_on");
		var off = Zoo6Scene.Obj(Menu + "_shengyin_off");
		Assert.True(on.renderer.enabled && !off.renderer.enabled); // the menu opens with sound on

		Zoo6Scene.Tap(Menu + "_shengyin_on");
		Assert.Equal(0f, music.volume);
		// Muting swaps which button takes taps: only the off button's collider stays enabled.
		Assert.True(off.collider.enabled && !on.collider.enabled);
		Zoo6Scene.Tap(Menu + "_shengyin_off");
		Assert.Equal(1f, music.volume);
		Assert.True(on.renderer.enabled && !off.renderer.enabled);
		var app = App.singleton;
		app.play(); app.pause(); app.quit(); // a round left from its pause hears again
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void L_PluginIOSOffIOSAndGameCenterWithoutSignIn()
	{
		// Each call must return without throwing off iOS. Nothing else is checked.
		PluginIOS.GetUDID(); PluginIOS.MacAddress(); PluginIOS.WaitAnimation(1); PluginIOS.Install("com.cymenex.");
		PluginIOS.Buy("daojuA"); PluginIOS.PurchaseTap(0); PluginIOS.GetAchievements();
		PluginIOS.SendAchievements("chengjiu.lianji5", 100); PluginIOS.ShowAWFull(); PluginIOS.closeAWFull();

		var center = new GameObject("GameCenter").AddComponent<GameCenter>();
		string log = Log(() =>
		{
			Engine.Step(0.1f);
			// SendMessage calls GameCenterControll by name, after a short step lets the component
			// start.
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
		// 960 is the pixel width reported by the camera W.Cam sets up.
		Assert.Contains("Camera.main.pixelWidth=960", log);
		Assert.Contains("SystemInfo.deviceModel=", log);
	}
}
