/*
 * Drives the main menu, garage and level-select screens through the Play base class's command host
 * and checks three things: what they store in PlayerPrefs, what they show, and which scene loads.
 * xUnit builds a new instance for each test, so Play's constructor runs the host once before every
 * test. Commands then go through Run, which returns the console text that some assertions search.
 * VehicleSelectTests also clicks Play in its constructor, so its tests begin in the garage.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
	[Fact]
	public void FirstRunSavesTheDefaultsAndShowsTheTotalScore()
	{
		// Only the constructor's empty Run has happened, so the menu's first start is what writes
		// these defaults.
		Assert.Equal(1f, PlayerPrefs.GetFloat("SFXvoulme"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Musicvoulme"));
		Assert.Equal("car1", PlayerPrefs.GetString("Carname"));
		Assert.Equal("Total Score : 0", Text("Score_Text"));
	}

	[Fact]
	public void EveryVisitShowsTheSavedTotalScore()
	{
		PlayerPrefs.SetInt("TotalScore", 2400);
		// The round trip through the garage reloads the menu, so the label picks up the 2400
		// written just above.
		Run("click Play", "click Button_Back");
		Assert.Equal("Total Score : 2400", Text("Score_Text"));
	}

	[Fact]
	public void SettingsSlidersSaveBothVolumes()
	{
		Run("click Setting");
		// Settings replaces the main panel, and its back button brings it back below.
		Assert.False(Shown("MainMenu_Panel"));
		Run("slide MusicSlider 0.4", "slide SFXSlider 0.7");
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("Musicvoulme"));
		// The music slider writes both the stored value and the playlist master volume, so 0.4
		// appears in both places.
		Assert.Equal(0.4f, MasterAudio.PlaylistMasterVolume);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("SFXvoulme"));
		// The back button plays a sound at the SFX volume just stored, 0.7, and the host prints
		// it.
		Assert.Contains("Sound button at volume 0.7", Run("click Setting_Back_Bttn"));
		Assert.True(Shown("MainMenu_Panel"));
		Assert.False(Shown("Setting_Panel"));
	}

	[Fact]
	public void InstructionsOpenAndReturn()
	{
		Run("click Instruction");
		Assert.True(Shown("Instruction_Panel"));
		Assert.False(Shown("MainMenu_Panel"));
		Run("click Instruction_Back_Bttn");
		Assert.True(Shown("MainMenu_Panel"));
		Assert.False(Shown("Instruction_Panel"));
	}

	[Fact]
	public void PlayOpensTheGarageAndMoreGamesTheStore()
	{
		// MoreGames only prints an Open URL line, and the scene changes only with Play.
		Assert.Contains("Open URL https://", Run("click MoreGames"));
		Run("click Play");
		Assert.Equal("VehicleSelect", Application.loadedLevelName);
	}

	[Fact]
	public void AchievementsSignInFirst()
	{
		// Clicking signs in first, so the local user is authenticated afterwards.
		Assert.Contains("Achievements:", Run("click Achivement"));
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void LeaderboardSignsInFirst()
	{
		// Nothing has been reported yet, so the board reads "no score".
		Assert.Contains("Leaderboard LEADERBOARD_ID: no score", Run("click LeaderBoard"));
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void SubmitScoreReportsTheTotalOnceSignedIn()
	{
		PlayerPrefs.SetInt("TotalScore", 1500);
		Run("click Play", "click Button_Back");
		// The menu submits the total it read on its last load: 1500 here, then 2000 after another
		// round trip.
		Assert.Contains("Leaderboard LEADERBOARD_ID: 1500", Run("click SubmitScore"));
		PlayerPrefs.SetInt("TotalScore", 2000);
		Run("click Play", "click Button_Back");
		Assert.Contains("Leaderboard LEADERBOARD_ID: 2000", Run("click SubmitScore"));
	}
}

public class VehicleSelectTests : Play
{
	/// <summary>
	/// Runs after Play's constructor, so every garage test starts on the first car.
	/// </summary>
	public VehicleSelectTests() => Run("click Play");

	[Fact]
	public void ArrowsStepThroughSixCarsAndSlideTheCamera()
	{
		// On the first car the left arrow is disabled, and five right clicks reach car six, which
		// disables the right arrow.
		Assert.False(Enabled("CarBttn1"));
		Run("click CarBttn2", "click CarBttn2", "click CarBttn2", "click CarBttn2", "click CarBttn2", "wait 3");
		Assert.False(Enabled("CarBttn2"));
		Assert.Contains("is disabled", Run("click CarBttn2"));
		var camera = Find("Garage_Camera").transform.position;
		// The camera sits at x 91.5 for car six and 70.5 for car five, 21 apart; wait 3 lets the
		// slide finish first.
		Assert.Equal(91.5f, camera.x, 0.1f);
		Assert.Equal(-2f, camera.z, 0.1f);
		Run("click CarBttn1", "wait 3");
		Assert.Equal(5, CarSelection.carNumber);
		Assert.Equal(70.5f, Find("Garage_Camera").transform.position.x, 0.1f);
	}

	[Fact]
	public void ACarUnlocksWhenThePreviousCarHasMoreThanFourLevels()
	{
		PlayerPrefs.SetInt("Car1Level", 4);
		Run("click CarBttn2");
		// With car one at 4 levels, car two stays locked: the hint shows, Drive is off and Carname
		// stays car1.
		Assert.Equal("To Unlock This vehicle Complete 5 level with Tractor", Text("Label"));
		Assert.False(Enabled("Button_Drive"));
		Assert.Equal("car1", PlayerPrefs.GetString("Carname"));
		PlayerPrefs.SetInt("Car1Level", 5);
		// One zero-length wait is enough for the garage to notice the new value of 5 without
		// another click.
		Run("wait 0");
		Assert.Equal("", Text("Label"));
		Assert.True(Enabled("Button_Drive"));
		Assert.Equal("car2", PlayerPrefs.GetString("Carname"));
	}

	[Fact]
	public void BackAndDriveLoadTheirScreens()
	{
		Run("click Button_Drive");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		// Back_Bttn goes from level select to the garage, and Button_Back from the garage to the
		// menu.
		Run("click Back_Bttn", "click Button_Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}

public class LevelSelectTests : Play
{
	[Fact]
	public void LevelButtonsOpenUpToTheCarsProgress()
	{
		PlayerPrefs.SetInt("Car1Level", 2);
		Run("click Play", "click Button_Drive");
		// Progress 2 enables buttons 1 to 3, so level i opens when i is at most progress plus one.
		for (int i = 1; i <= 10; i++)
			Assert.Equal(i <= 3, Enabled("Level" + i));
	}

	[Fact]
	public void AnUnknownCarReadsLevelCompleted()
	{
		// A car name with no CarNLevel key makes the screen read LevelCompleted, so 1 opens levels
		// 1 and 2.
		PlayerPrefs.SetString("Carname", "boat");
		PlayerPrefs.SetInt("LevelCompleted", 1);
		Application.LoadLevel("LevelSelect");
		Run("wait 0");
		Assert.True(Enabled("Level2"));
		Assert.False(Enabled("Level3"));
	}

	[Fact]
	public void ALevelButtonLoadsThatLevel()
	{
		PlayerPrefs.SetInt("Car1Level", 2);
		Run("click Play", "click Button_Drive", "click Level3");
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.Equal("3", Text("CountDown"));
	}

	[Fact]
	public void BackAndDriveGoToTheGarage()
	{
		Run("click Play", "click Button_Drive", "click Back_Bttn");
		Assert.Equal("VehicleSelect", Application.loadedLevelName);
		// Drive_Bttn on level select also returns to the garage.
		Run("click Button_Drive", "click Drive_Bttn");
		Assert.Equal("VehicleSelect", Application.loadedLevelName);
	}

	[Fact]
	public void PageButtonsSwitchBetweenTheTwoPages()
	{
		Run("click Play", "click Button_Drive");
		// The first page's button starts disabled because page one is already shown, and Level11
		// belongs to page two.
		Assert.Contains("Frist10Level_Bttn is disabled", Run("click Frist10Level_Bttn"));
		Assert.True(Shown("Level1"));
		Assert.False(Shown("Level11"));
		Run("click Second10Level_Bttn");
		Assert.True(Shown("Level11"));
		Assert.False(Shown("Level1"));
		Assert.False(Enabled("Second10Level_Bttn"));
		Run("click Frist10Level_Bttn");
		Assert.True(Shown("Level1"));
	}
}
