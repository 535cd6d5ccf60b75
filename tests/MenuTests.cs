/*
 * Opens the main menu and, in some tests, a level, then presses their buttons and steps frames.
 * The tests check the settings slide, sound, steering and tilt, store links, the back key and ads
 * against saved prefs and object states.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
	[Fact]
	public void FirstLaunchSlidesSettingsDownDimsTiltAndShowsAds()
	{
		var ads = new StringWriter();
		// The ad code writes a console line for each interstitial, so capturing standard output
		// shows whether one was shown.
		System.Console.SetOut(ads);
		var menu = Open<MainMenu>("Main Menu");
		Assert.True(menu.settingUI.transform.animation.IsPlaying("SettingDown"));
		// On a fresh install the panel slides down and setting is saved as 1, which
		// LaterLaunchFollowsSavedTiltAndVolume sets ahead of time to skip the slide.
		Assert.Equal(1, PlayerPrefs.GetInt("setting"));
		Assert.Equal(0, PlayerPrefs.GetInt("stop"));
		// The control not chosen is dimmed to alpha 0.5; with no Tilt pref saved, steering is the
		// chosen one.
		Assert.Equal(0.5f, menu.Tilt.image.color.a);
		Assert.Equal(1f, menu.Steering.image.color.a);
		Assert.True(menu.soundOn.activeSelf);
		Assert.False(menu.soundOff.activeSelf);
		Assert.Contains("ad: AdMob interstitial", ads.ToString());
	}

	[Fact]
	public void LaterLaunchFollowsSavedTiltAndVolume()
	{
		PlayerPrefs.SetInt("setting", 1);
		PlayerPrefs.SetInt("Tilt", 1);
		// A volume of 0 left from an earlier session makes the menu show the sound-off button.
		AudioListener.volume = 0;
		var menu = Open<MainMenu>("Main Menu");
		Assert.False(menu.settingUI.transform.animation.IsPlaying("SettingDown"));
		Assert.Equal(0.5f, menu.Steering.image.color.a);
		Assert.Equal(1f, menu.Tilt.image.color.a);
		Assert.False(menu.soundOn.activeSelf);
		Assert.True(menu.soundOff.activeSelf);
	}

	[Fact]
	public void PlayShowsLoadingAndLoadsVehicleSelection()
	{
		var menu = Open<MainMenu>("Main Menu");
		menu.Play();
		Assert.True(menu.loading.activeSelf);
		Assert.Equal("Vehicle Selection", Application.loadedLevelName);
	}

	[Fact]
	public void MoreAppsAndRateOpenTheStore()
	{
		var menu = Open<MainMenu>("Main Menu");
		menu.MoreApps();
		Assert.Equal(AdsIDScript._AndroidMoreApps, Application.openedURL);
		menu.playStore();
		Assert.StartsWith("market://details?id=", Application.openedURL);
	}

	[Fact]
	public void SoundTurnsOffAndOnInMenuAndLevel()
	{
		var menu = Open<MainMenu>("Main Menu");
		// SoundOn is the button shown while sound is on. Pressing it mutes and swaps to SoundOff,
		// which restores volume 1.
		menu.SoundOn();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(menu.soundOff.activeSelf);
		Assert.False(menu.soundOn.activeSelf);
		menu.SoundOff();
		Assert.Equal(1, AudioListener.volume);
		Assert.True(menu.soundOn.activeSelf);
		Assert.False(menu.soundOff.activeSelf);

		var hud = Level(2);
		hud.SoundOn();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(hud.soundOff.activeSelf);
		hud.SoundOff();
		Assert.Equal(1, AudioListener.volume);
		Assert.True(hud.soundOn.activeSelf);
	}

	[Fact]
	public void SteeringAndTiltAreSavedInMenuAndLevel()
	{
		var menu = Open<MainMenu>("Main Menu");
		menu.tilt();
		Assert.Equal(1, PlayerPrefs.GetInt("Tilt"));
		Assert.Equal(0.5f, menu.Steering.image.color.a);
		Assert.Equal(1f, menu.Tilt.image.color.a);
		menu.steering();
		Assert.Equal(0, PlayerPrefs.GetInt("Tilt"));
		Assert.Equal(1f, menu.Steering.image.color.a);
		Assert.Equal(0.5f, menu.Tilt.image.color.a);

		var hud = Level(2);
		hud.tilt();
		Assert.Equal(1, PlayerPrefs.GetInt("Tilt"));
		Assert.False(hud.steering.activeSelf);
		Assert.Equal(0.5f, hud.SteeringBtn.image.color.a);
		hud.steeringButton();
		Assert.Equal(0, PlayerPrefs.GetInt("Tilt"));
		Assert.True(hud.steering.activeSelf);
		Assert.Equal(0.5f, hud.Tilt.image.color.a);
	}

	[Fact]
	public void SettingsPanelOpensAndSlidesInMenuAndLevel()
	{
		var menu = Open<MainMenu>("Main Menu");
		var panel = menu.settingUI.transform.animation;
		menu.SettingsButton();
		Assert.True(menu.settingUI.activeSelf);
		// Each close press swaps the slide. After the first launch's SettingDown, the presses play
		// Settings, SettingDown and Settings, and they save stop as 1.
		foreach (var clip in new[] { "Settings", "SettingDown", "Settings" })
		{
			menu.closeBtn();
			Assert.True(panel.IsPlaying(clip));
		}
		Assert.Equal(1, PlayerPrefs.GetInt("stop"));

		var hud = Level(2);
		hud.closeBtn();
		Assert.True(hud.settingUI.transform.animation.IsPlaying("SettingDown"));
		Assert.True(hud.hudObj.activeSelf);
		hud.closeBtn();
		Assert.True(hud.settingUI.transform.animation.IsPlaying("Settings"));
		Assert.False(hud.hudObj.activeSelf);
	}

	[Fact]
	public void BackKeyOpensExitDialogueOnAndroidOnly()
	{
		var menu = Open<MainMenu>("Main Menu");
		// A frame with no key held keeps the dialogue closed.
		Host.Frames(1);
		Assert.False(menu.ExitDialogue.activeSelf);
		Input.held.Add(KeyCode.Escape);
		Host.Frames(1);
		Assert.True(menu.ExitDialogue.activeSelf);
		menu.ExitNo();
		Assert.False(menu.ExitDialogue.activeSelf);
		Application.platform = RuntimePlatform.WindowsEditor;
		// The key is added again because each frame lets go of all keys. Off Android, the key is
		// expected to be ignored.
		Input.held.Add(KeyCode.Escape);
		Host.Frames(1);
		Assert.False(menu.ExitDialogue.activeSelf);
		menu.ExitYes();
		Assert.True(Application.quitAsked);
	}
}
