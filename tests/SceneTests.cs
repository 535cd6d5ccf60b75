/*
 * Loads the level selection, the vehicle selection, a level and the main menu through the host.
 * The tests check unlocking, crop and field choice, back buttons, trailer hitching, sprite
 * scaling, the turning vehicle and the carousel's button sizes.
 */
using UnityEngine;
using Xunit;

public class SceneTests : Fresh
{
	[Fact]
	public void LevelsUpToNextAreUnlockedAndCropBasesAreSteppedPast()
	{
		PlayerPrefs.SetInt("NextLevel", 4);
		var selection = Open<LevelSelection>("Level Selection");
		// A saved NextLevel of 4 is expected to become 5, while 7 stays 7. With 5, buttons 0 to 5
		// are enabled with their locks hidden, and button 6 stays locked.
		Assert.Equal(5, PlayerPrefs.GetInt("NextLevel"));
		for (int i = 0; i <= 5; i++)
		{
			Assert.True(selection.levelButton[i].enabled);
			// Child 0 is the Lock object the host puts under each button.
			Assert.False(selection.levelButton[i].transform.GetChild(0).gameObject.activeSelf);
		}
		Assert.False(selection.levelButton[6].enabled);
		Assert.True(selection.levelButton[6].transform.GetChild(0).gameObject.activeSelf);

		PlayerPrefs.SetInt("NextLevel", 7);
		Open<LevelSelection>("Level Selection");
		Assert.Equal(7, PlayerPrefs.GetInt("NextLevel"));
	}

	[Fact]
	public void CropThenSizeSavesTheLevelAndLoadsIt()
	{
		var selection = Open<LevelSelection>("Level Selection");
		selection.Cotton();
		Assert.False(selection.crops.activeSelf);
		Assert.True(selection.CottonfieldSize.activeSelf);
		selection.mediumField();
		// Cotton then medium saves LeveL 6; corn with large gives 11, and wheat with small gives
		// 1.
		Assert.Equal(6, PlayerPrefs.GetInt("LeveL"));
		Assert.Equal("Cotton", PlayerPrefs.GetString("Crop"));
		Assert.Equal("medium", PlayerPrefs.GetString("Area"));
		Assert.True(selection.loading.activeSelf);
		Assert.Equal("Level1", Application.loadedLevelName);

		selection = Open<LevelSelection>("Level Selection");
		selection.Corn();
		selection.largeField();
		Assert.Equal(11, PlayerPrefs.GetInt("LeveL"));
		Assert.Equal("large", PlayerPrefs.GetString("Area"));
		selection = Open<LevelSelection>("Level Selection");
		selection.Wheat();
		selection.smallField();
		Assert.Equal(1, PlayerPrefs.GetInt("LeveL"));
		Assert.Equal("Wheat", PlayerPrefs.GetString("Crop"));
	}

	[Fact]
	public void BackButtonsReturnToCropsAndToVehicles()
	{
		var selection = Open<LevelSelection>("Level Selection");
		selection.Corn();
		selection.BackCropButton();
		Assert.True(selection.crops.activeSelf);
		Assert.False(selection.CornfieldSize.activeSelf);
		Assert.False(selection.backCropButton.activeSelf);
		selection.BackBtn();
		Assert.Equal("Vehicle Selection", Application.loadedLevelName);
	}

	[Fact]
	public void TrailerHitchesOnlyToTheTractorJoint()
	{
		var hud = Level(2);
		var trailer = Find("Trailer").transform;
		var joint = Find("Trailer Joint");
		// A collider that is not a tractor joint leaves the trailer free and NextTarget unset.
		joint.SendMessage("OnTriggerEnter", new GameObject("Fence").AddComponent<Collider>());
		Assert.Null(trailer.parent);
		Assert.Equal(0, PlayerPrefs.GetInt("NextTarget"));

		// Worked case: the vehicle is at x 10, its joint is turned 90 degrees and the trailer is
		// at (3, 1, -4). After the hitch, the trailer is the vehicle's child at local (0, 1, -4),
		// which is world (10, 1, -4), and it has the joint's 90-degree turn.
		hud.Vehicle.transform.position = new Vector3(10, 0, 0);
		var tractorJoint = hud.Vehicle.transform.GetChild(0);
		tractorJoint.rotation = Quaternion.Euler(0, 90, 0);
		trailer.position = new Vector3(3, 1, -4);
		Host.Hitch();
		Assert.Same(hud.Vehicle.transform, trailer.parent);
		Assert.Equal(90, trailer.rotation.eulerAngles.y);
		Assert.Equal(new Vector3(0, 1, -4), trailer.localPosition);
		Assert.Equal(1, PlayerPrefs.GetInt("NextTarget"));
		// Both joints are hidden, so a further Host.Hitch finds no trailer joint to hitch.
		Assert.False(joint.activeSelf);
		Assert.False(tractorJoint.gameObject.activeSelf);
	}

	[Fact]
	public void SpriteIsWidenedForTheScreenShape()
	{
		Open<MainMenu>("Main Menu");
		var sprite = Find("Background").transform;
		// The 1280 by 720 screen is 16:9, so the expected x scale is 0.6 times 16/9, about 1.067,
		// and y stays 1. A second Start scales an x position of 3 to 3.2.
		Assert.Equal(0.6f * 16 / 9, sprite.localScale.x, 4);
		Assert.Equal(1, sprite.localScale.y);
		sprite.localPosition = new Vector3(3, 2, 0);
		sprite.gameObject.SendMessage("Start");
		Assert.Equal(3 * 0.6f * 16 / 9, sprite.localPosition.x, 4);
		Assert.Equal(2, sprite.localPosition.y);
	}

	[Fact]
	public void VehicleOnShowTurnsHalfADegreeAFrame()
	{
		Open<ScrollRectSnap>("Vehicle Selection");
		// Four frames at half a degree each give 2 degrees about y.
		Host.Frames(4);
		Assert.Equal(2, Find("Vehicle").transform.localRotation.eulerAngles.y, 4);
	}

	[Fact]
	public void CarouselGrowsTheCentreButtonAndShrinksTheOthers()
	{
		var carousel = Open<ScrollRectSnap>("Vehicle Selection");
		Host.Frames(1);
		// After one frame, the first button has begun to grow from 1 but has not passed the width
		// of 1.2.
		Assert.InRange(carousel.btn[0].transform.localScale.x, 1.01f, carousel.width);
		Host.Frames(100);
		// After 100 frames, with width and Height at 1.2, button 0 is at 1.2, button 1 at 0.7, and
		// button 2's x at 1.2 × 0.7 - 0.3 = 0.54.
		Assert.Equal(carousel.width, carousel.btn[0].transform.localScale.x, 2);
		Assert.Equal(carousel.Height, carousel.btn[0].transform.localScale.y, 2);
		Assert.Equal(carousel.width - 0.5f, carousel.btn[1].transform.localScale.x, 2);
		Assert.Equal(carousel.Height - 0.5f, carousel.btn[1].transform.localScale.y, 2);
		Assert.Equal(carousel.width * 0.7f - 0.3f, carousel.btn[2].transform.localScale.x, 4);
	}
}
