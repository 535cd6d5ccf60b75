/*
 * Plays levels through the host and presses the HUD's buttons, with frames of 0.02 seconds. Most
 * tests use the first vehicle. The tests check fuel, refuelling, pause, leaving, camera views, the
 * cutter and engine pitch against saved prefs and the objects the host builds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Fresh
{
	static void RunOutOfFuel(HudCameraScript hud)
	{
		// One frame of 0.02 seconds takes a fuel time of 0.01 below zero.
		hud.mytime = 0.01f;
		Host.Frames(1);
	}

	[Fact]
	public void StartShowsTheSavedVehicleAndFieldWithTheLevelsFuel()
	{
		PlayerPrefs.SetInt("Vehicle", 3);
		PlayerPrefs.SetString("Crop", "Corn");
		PlayerPrefs.SetString("Area", "medium");
		PlayerPrefs.SetInt("LeveL", 4);
		var hud = Open<HudCameraScript>("Level1");
		// Vehicle 3 shows only the third vehicle and makes its cutter and drive script the HUD's.
		// Corn with medium shows only the corn medium field.
		Assert.Equal(new[] { false, false, true }, hud.vehicles.Select(v => v.activeSelf));
		Assert.Same(hud.cutters[2], hud.cutter);
		Assert.Same(hud.vehicles[2].GetComponent<DriveScript>(), hud.driveScript);
		var fields = new[] { hud.wheatsmallField, hud.wheatMediumField, hud.wheatLargeField, hud.cottonsmallField, hud.cottonMediumField,
			hud.cottonLargeField, hud.cornsmallField, hud.cornmediumField, hud.cornLargeField };
		Assert.Equal(new[] { hud.cornmediumField }, fields.Where(f => f.activeSelf));
		// Level 4 is expected to get 600 seconds of fuel, against 200 for level 1 below.
		Assert.Equal(600, hud.mytime);
		Assert.Equal(600, hud.totalTime);
		Assert.Equal(1, hud.timeBarValue);
		Assert.False(hud.settingUI.transform.animation.IsPlaying("SettingDown"));
		// This is the camera view Start sets, which CameraCyclesThroughSixViews ends on.
		Assert.Equal(14, hud.smoothFollowScript.distance);
		Assert.Equal(5, hud.smoothFollowScript.height);
		Assert.Equal(25, hud.CameraTarget.transform.localRotation.eulerAngles.x);
		Assert.Equal(2, hud.cameraPosition);
		Assert.Equal(100, hud.earning);
	}

	[Fact]
	public void FirstLevelSlidesSettingsDownAndHasItsOwnFuel()
	{
		var hud = Level(1);
		Assert.True(hud.settingUI.transform.animation.IsPlaying("SettingDown"));
		Assert.Equal(200, hud.mytime);
	}

	[Fact]
	public void FuelCountsDownAndTheAlarmSoundsOnlyAtTheEnd()
	{
		PlayerPrefs.SetInt("TotalEarning", 70);
		var hud = Level(1);
		var alarm = hud.fuel.GetComponent<AudioSource>();
		Host.Frames(50);
		// 50 frames of 0.02 seconds make one second: 200 falls to 199, and the bar scales to
		// 199/200 = 0.995.
		Assert.Equal(199, hud.mytime, 3);
		Assert.Equal(199f / 200, hud.fuel.transform.localScale.x, 4);
		Assert.False(alarm.isPlaying);
		Assert.Equal("70", hud.TotalEarnig.text);
		// With 10 seconds left, one frame starts the alarm, which was still silent at 199.
		hud.mytime = 10;
		Host.Frames(1);
		Assert.True(alarm.isPlaying);

		RunOutOfFuel(hud);
		Assert.True(hud.fuelDialogue.activeSelf);
		Assert.True(hud.hudObj.activeSelf);
		Assert.False(alarm.isPlaying);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void RefuelCostsFiftyOrAnAd()
	{
		PlayerPrefs.SetInt("TotalEarning", 30);
		var hud = Level(1);
		RunOutOfFuel(hud);
		// 30 is less than the 50 a refuel costs, so the dialogue stays and the insufficient-cash
		// message shows. At 70, the refuel leaves 70 - 50 = 20 and restores 200 seconds.
		hud.FuelYesButton();
		Assert.True(hud.insufficientCash.activeSelf);
		Assert.True(hud.fuelDialogue.activeSelf);
		Assert.Equal(0, Time.timeScale);

		PlayerPrefs.SetInt("TotalEarning", 70);
		hud.FuelYesButton();
		Assert.Equal(20, PlayerPrefs.GetInt("TotalEarning"));
		Assert.False(hud.fuelDialogue.activeSelf);
		Assert.Equal(200, hud.mytime);
		Assert.Equal(1, Time.timeScale);

		RunOutOfFuel(hud);
		// Watching an ad refuels the same way but leaves the 20 untouched.
		hud.watchAd();
		Assert.Equal(20, PlayerPrefs.GetInt("TotalEarning"));
		Assert.False(hud.fuelDialogue.activeSelf);
		Assert.Equal(200, hud.mytime);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RefusingFuelEndsInACrash()
	{
		// Each button runs on a fresh level because the first one ends its level by loading Game
		// Over. Both buttons must zero Earning, which starts at 5, and save a crash.
		foreach (var button in new[] { "FuelNoButton", "OkButton" })
		{
			PlayerPrefs.SetInt("Earning", 5);
			Level(1).gameObject.SendMessage(button);
			Assert.Equal(0, PlayerPrefs.GetInt("Earning"));
			Assert.Equal(0, PlayerPrefs.GetInt("Time"));
			Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
			Assert.Equal("Game Over", Application.loadedLevelName);
		}
	}

	[Fact]
	public void ReachingTheEndSavesTheScoreAndLoadsGameOver()
	{
		var hud = Level(1);
		hud.mytime = 45.72f;
		hud.endPosition = true;
		// One frame with endPosition set is expected to finish the level and save the score.
		Host.Frames(1);
		Assert.Equal(100, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(355, PlayerPrefs.GetInt("Time"));
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void PauseFreezesTheLevelAndResumeUndoesIt()
	{
		var hud = Level(1);
		var alarm = hud.fuel.GetComponent<AudioSource>();
		hud.driveScript.releaseBreak();
		hud.pauseFunction();
		// The engine's frame time is multiplied by the time scale, so at scale 0 five frames leave
		// the fuel at 200.
		Host.Frames(5);
		Assert.Equal(200, hud.mytime);
		Assert.Equal(0, Time.timeScale);
		Assert.True(alarm.mute);
		Assert.False(hud.driveScript.raceOn);
		Assert.True(hud.hudObj.activeSelf);
		Assert.True(hud.pauseMenu.activeSelf);
		hud.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(alarm.mute);
		Assert.True(hud.driveScript.raceOn);
		Assert.False(hud.hudObj.activeSelf);
		Assert.False(hud.pauseMenu.activeSelf);
	}

	[Fact]
	public void MenuAndRestartLeaveTheLevel()
	{
		var hud = Level(1);
		// Set to 0 by hand to show that MenuFunction puts the scale back before leaving.
		Time.timeScale = 0;
		hud.MenuFunction();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Main Menu", Application.loadedLevelName);

		// Restart is expected to read the Level pref, not the LeveL pref that Level(1) sets, so it
		// loads Level3.
		PlayerPrefs.SetInt("Level", 3);
		hud = Level(1);
		hud.RestartFunction();
		Assert.True(hud.Loading.activeSelf);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void CameraCyclesThroughSixViews()
	{
		var hud = Level(1);
		// Each press moves to the next view, given as distance, height and the camera target's x
		// and y turn. After six presses the view is the one Start set, and cameraPosition is back
		// at 2.
		var views = new (float distance, float height, float x, float y)[] { (18, 3, 25, 0), (18, 5, 0, 80), (18, 5, 0, -80), (21, 10, 25, 0), (2, 17, 0, 0), (14, 5, 25, 0) };
		foreach (var view in views)
		{
			hud.switchCameraFunction();
			var turn = hud.CameraTarget.transform.localRotation.eulerAngles;
			Assert.Equal(view, (hud.smoothFollowScript.distance, hud.smoothFollowScript.height, turn.x, turn.y));
		}
		Assert.Equal(2, hud.cameraPosition);
	}

	[Fact]
	public void CutterButtonsRunAndStopTheCutter()
	{
		var hud = Level(1);
		var cutter = hud.cutters[0].GetComponent<Animation>();
		hud.MachineActivation();
		Assert.True(hud.machineControlPressed.activeSelf);
		Assert.False(hud.machineControl.activeSelf);
		// The drive script's controlBtnPressed follows the cutter: 1 while it runs and 0 after.
		Assert.Equal(1, hud.driveScript.controlBtnPressed);
		Assert.True(cutter.IsPlaying("cutterRotation"));
		hud.MachineDeactivation();
		Assert.False(hud.machineControlPressed.activeSelf);
		Assert.True(hud.machineControl.activeSelf);
		Assert.Equal(0, hud.driveScript.controlBtnPressed);
		Assert.False(cutter.IsPlaying("cutterRotation"));
	}

	[Fact]
	public void EnginePitchRisesWhileDrivingAndFallsWhenBraked()
	{
		var hud = Level(1);
		var engine = hud.Vehicle.audio;
		hud.playBusSound();
		Assert.True(engine.isPlaying);
		hud.driveScript.releaseBreak();
		Host.Frames(10);
		// Ten frames are expected to lift the pitch from 1 to 1.1. Another 200 frames reach a
		// ceiling near 2, and 200 frames with the brake on bring it back to about 1.
		Assert.Equal(1.1f, engine.pitch, 3);
		Host.Frames(200);
		Assert.InRange(engine.pitch, 2f, 2.02f);
		hud.BusStopFunction();
		Assert.False(hud.driveScript.raceOn);
		Host.Frames(200);
		Assert.InRange(engine.pitch, 0.99f, 1f);
		hud.stopBusSound();
		Assert.False(engine.isPlaying);
	}
}
