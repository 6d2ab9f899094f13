/*
 * Plays single rounds of a level and checks the countdown, clock, parking, damage, respawn,
 * cameras and end-screen buttons. Round starts a new host and writes the car's progress so the
 * level is open. It then clicks through the garage and level select into the level. Go adds four
 * seconds so the countdown is over and the car can move. Host commands move the car, fire
 * collisions or triggers, and advance game time. Assertions read scene objects, the static fields
 * on MasterPlayer, timer and ParkingTrigger, PlayerPrefs, and the text Run returns.
 */
using UnityEngine;
using Xunit;

public class RoundTests : Play
{
	/// <summary>
	/// Four seconds covers "3", "2", " 1" and "G O  !" one second apart, and GameStart turns on at
	/// the fourth.
	/// </summary>
	string Go(string level = "Level1")
	{
		Round(level);
		return Run("wait 4");
	}

	[Fact]
	public void TheChosenCarIsKeptAndTheCamerasTakeItsView()
	{
		// Car 2: Round marks car one at 5 levels to unlock it and clicks the right arrow once.
		Round("Level3", 2);
		Assert.True(Shown("Player2"));
		foreach (var other in new[] { 1, 3, 4, 5, 6 })
			Assert.False(Shown("Player" + other));
		Near(Find("Player2").transform.position, Find("CameraRig").transform.position);
		// Level3 starts with 110 seconds, while Level1 starts with 120 (see the time-up test).
		Assert.Equal(110f, timer.timeLeft);
		Run("wait 0.2");
		var manual = Find("Main CameraM").GetComponent<PlayerCamera>();
		var automatic = Find("Main CameraA").GetComponent<PlayerCameraATM>();
		Assert.Equal((8f, 2.5f), (manual.distance, manual.height));
		Assert.Equal((8f, 2.5f), (automatic.distance, automatic.height));
	}

	[Fact]
	public void TheCountdownHoldsTheCarUntilGo()
	{
		Round("Level1");
		Assert.Equal("3", Text("CountDown"));
		// During the countdown a one-second drive leaves the car at its start point (0, 1, 0)
		// while the count steps to "2".
		Run("drive 0 1 10 1");
		Assert.Equal("2", Text("CountDown"));
		Near(new Vector3(0, 1, 0), Find("Player1").transform.position);
		Run("wait 1");
		Assert.Equal(" 1", Text("CountDown"));
		Run("wait 1");
		Assert.Equal("G O  !", Text("CountDown"));
		Assert.False(MasterPlayer.GameStart);
		// The ad prints and GameStart turns on one second after "G O  !", as the game panels
		// replace the ready panel.
		Assert.Contains("Banner ad shown", Run("wait 1"));
		Assert.True(MasterPlayer.GameStart);
		Assert.True(Shown("GameScreen_Panel") && Shown("Car_Control"));
		Assert.False(Shown("GameReady_Panel"));
		Run("drive 0 1 10 1");
		Near(new Vector3(0, 1, 10), Find("Player1").transform.position);
	}

	[Fact]
	public void TheClockRunsOutIntoTimeUp()
	{
		Round("Level1");
		Run("wait 3");
		// The clock holds at 120 through the countdown, then ticks down. It stops at 0 rather than
		// going negative, shows the time-up panel and makes the car kinematic.
		Assert.Equal(120f, timer.timeLeft);
		Run("wait 1.5");
		Assert.InRange(timer.timeLeft, 119f, 119.9f);
		Run("wait 120");
		Assert.Equal(0f, timer.timeLeft);
		Assert.True(Shown("Timeup_Panel"));
		Assert.True(Find("Player1").rigidbody.isKinematic);
	}

	[Fact]
	public void PauseHoldsGameTimeAndResumeRestoresIt()
	{
		Go();
		float left = timer.timeLeft;
		var flash = Find("Collision_Sprite").GetComponent<UISprite>();
		// While paused, the wall hit and 2 s wait leave timeLeft unchanged and the collision flash
		// stays on.
		Assert.Contains("Interstitial ad shown", Run("click Pause_Bttn", "hit Wall", "wait 2"));
		Assert.True(Shown("Pause_Panel"));
		Assert.False(Shown("GameScreen_Panel"));
		Assert.Equal(left, timer.timeLeft);
		Assert.True(flash.enabled);
		// Resume restores timeScale to 1, after which the clock runs again and the flash clears
		// within 1.5 s.
		Assert.Contains("HandleInterstitialLoaded", Run("click P_Resume_bttn"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("GameScreen_Panel") && Shown("Car_Control"));
		Run("wait 1.5");
		Assert.True(timer.timeLeft < left);
		Assert.False(flash.enabled);
	}

	[Fact]
	public void ParkingCompletesTheLevelOnce()
	{
		Go();
		// Leaving the area resets the wait, so after 1 s inside and 1.5 s outside no panel shows.
		Run("drive 0 1 100 2", "enter ParkingArea", "wait 1", "exit ParkingArea", "wait 1.5");
		Assert.False(Shown("LevelComplete_Panel"));
		// A fresh stay needs about two seconds: at 1.9 s drag is 1 but the panel is hidden, and
		// 0.2 s later it shows.
		Run("enter ParkingArea", "wait 1.9");
		Assert.Equal(1f, Find("Player1").rigidbody.drag);
		Assert.False(Shown("LevelComplete_Panel"));
		Assert.Contains("Interstitial ad shown", Run("wait 0.2"));
		// Score is 1000 plus 20 per whole second left; for example, 110.6 s left gives 1000 + 2200
		// = 3200.
		int score = 1000 + 20 * (int)timer.timeLeft;
		Assert.True(Shown("LevelComplete_Panel"));
		Assert.Equal("Score:" + score, Text("Score"));
		Assert.Equal(score, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car1Level"));
		// Parking again adds neither score nor progress, so completion counts once per round.
		Run("enter ParkingArea", "wait 2.1");
		Assert.Equal(score, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car1Level"));
	}

	[Theory]
	[InlineData("Level3", 5, 5, "LevelComplete_Panel")]
	[InlineData("Level10", 9, 10, "GameComplete_Panel")]
	public void ProgressGrowsOnlyOnTheCarsNextLevel(string level, int progress, int after, string panel)
	{
		// Progress rises only when the played level is the car's next one: Level3 leaves 5 as 5,
		// while Level10 after 9 gives 10 and shows GameComplete.
		Round(level, 1, progress);
		Run("wait 4", "enter ParkingArea", "wait 2.1");
		Assert.Equal(after, PlayerPrefs.GetInt("Car1Level"));
		Assert.True(Shown(panel));
		Assert.False(Shown(panel == "GameComplete_Panel" ? "LevelComplete_Panel" : "GameComplete_Panel"));
	}

	[Fact]
	public void PastFourLevelsASignedInPlayerGetsTheCarsAchievement()
	{
		Go("Level5");
		// Signed out, clearing Level5 raises progress to 5 without printing the achievement
		// message.
		Assert.DoesNotContain("You've successfully logged in", Run("enter ParkingArea", "wait 2.1"));
		Assert.Equal(5, PlayerPrefs.GetInt("Car1Level"));
		Go("Level5");
		// Signing in through Social before the second clear makes the achievement go through.
		Social.localUser.Authenticate(success => { });
		Assert.Contains("You've successfully logged in", Run("enter ParkingArea", "wait 2.1"));
		// The path back from level complete runs through level select and the garage to the menu.
		string menu = Run("click LC_Level_bttn", "click Back_Bttn", "click Button_Back", "click Achivement");
		Assert.Contains("Achievements: YOUR_ACHIEVEMENT_1_ID 100%", menu);
	}

	[Theory]
	[InlineData("Level1", 90)]
	[InlineData("Level3", 270)]
	public void RespawnReturnsToTheLastCheckpoint(string level, float yaw)
	{
		Round(level);
		// No checkpoint exists yet, so the host reports the respawn button as not active.
		Assert.Contains("Respawn_Bttn is not active", Run("click Respawn_Bttn"));
		// Entering Height_Limit2 at (60, 4, 60) stores that point as the checkpoint and 4 as
		// heightLimit.
		Run("wait 4", "drive 60 4 60 2", "enter Height_Limit2");
		Assert.Equal(4f, MasterPlayer.heightLimit);
		Run("drive 80 4 90 1", "click Respawn_Bttn");
		var car = Find("Player1");
		// Respawn puts the car at the checkpoint raised by 2 (y 4 becomes 6), stopped, with the
		// level's own yaw: 90 on Level1 and 270 on Level3.
		Near(new Vector3(60, 6, 60), car.transform.position);
		Assert.Equal(yaw, car.transform.eulerAngles.y, 0.01f);
		Assert.Equal(0f, car.rigidbody.velocity.magnitude);
	}

	[Fact]
	public void FallingOffFailsTheLevel()
	{
		Go();
		// Falling to y -8 ends play within 2.1 s with the controls hidden and particles shown, but
		// the failed panel waits about 4 s more.
		Run("drive 0 -8 10 0.5", "wait 2.1");
		Assert.False(MasterPlayer.GameStart);
		Assert.False(Shown("Car_Control"));
		Assert.True(Shown("Particle"));
		Assert.False(Shown("LevelFailed_Panel"));
		Run("wait 4");
		Assert.True(Shown("LevelFailed_Panel"));
	}

	[Fact]
	public void TheNeedleTurnsSixDegreesASecond()
	{
		Go();
		float z = Find("Niddle").transform.eulerAngles.z;
		Run("wait 3");
		// The needle loses 6 degrees a second, wrapped into 0 to 360; for example, z 10 after 3 s
		// becomes 352.
		Assert.Equal((z + 360 - 18) % 360, Find("Niddle").transform.eulerAngles.z, 0.01f);
	}

	[Fact]
	public void AWallHitCostsALifeAndFlashes()
	{
		Go();
		// Each hit vibrates, spawns an explosion and disables the highest life, starting with
		// life3.
		Assert.Contains("Vibrate", Run("hit Wall"));
		Assert.True(Shown("explosion_asteroid(Clone)"));
		Assert.False(Enabled("life3"));
		Assert.True(Enabled("life2"));
		Assert.True(Find("Collision_Sprite").GetComponent<UISprite>().enabled);
		Run("wait 1.5");
		// The flash ends by 1.5 s and the explosion object is removed by 2 s.
		Assert.False(Find("Collision_Sprite").GetComponent<UISprite>().enabled);
		Run("wait 0.5");
		Assert.False(Shown("explosion_asteroid(Clone)"));
	}

	[Fact]
	public void TheThirdWallHitFailsTheLevel()
	{
		Go();
		Run("hit Wall", "hit Wall");
		Assert.False(Enabled("life2"));
		// The third hit shows the failed panel between 0.9 and 1.1 s later.
		Run("hit Wall", "wait 0.9");
		Assert.False(Shown("LevelFailed_Panel"));
		Run("wait 0.2");
		Assert.True(Shown("LevelFailed_Panel"));
		Run("wait 1");
		Assert.False(Shown("explosion_asteroid(Clone)"));
	}

	[Fact]
	public void RunOverEnemiesCountOnTheFailedScreen()
	{
		Go();
		Run("hit Enemy1");
		// The enemy is removed at once, and its fireworks are gone within a second.
		Assert.False(Shown("Enemy1"));
		Assert.True(Shown("Fireworks(Clone)"));
		Run("wait 1");
		Assert.False(Shown("Fireworks(Clone)"));
		Run("hit Enemy2", "hit Wall", "hit Wall", "hit Wall", "wait 1.1");
		// Two enemies run over show as 1000 on the failed screen.
		Assert.Equal("1000", Text("LFScore"));
	}

	[Fact]
	public void TheCameraButtonSwapsCamerasAndListeners()
	{
		Go();
		// The button swaps which camera and audio listener are enabled, so one of each is on at a
		// time, and the label shows the other mode's letter.
		Run("click Camera_Bttn");
		Assert.Equal("A", Text("Camera_Label"));
		Assert.Equal((false, false), (Find("Main CameraA").GetComponent<Camera>().enabled, Find("Main CameraA").GetComponent<AudioListener>().enabled));
		Assert.Equal((true, true), (Find("Main CameraM").GetComponent<Camera>().enabled, Find("Main CameraM").GetComponent<AudioListener>().enabled));
		Run("click Camera_Bttn");
		Assert.Equal("M", Text("Camera_Label"));
		Assert.True(Find("Main CameraA").GetComponent<Camera>().enabled);
		Assert.False(Find("Main CameraM").GetComponent<AudioListener>().enabled);
	}

	[Fact]
	public void TheFollowCamerasSettleBehindTheCar()
	{
		Go();
		Run("drive 40 1 0 2", "wait 5");
		var car = Find("Player1").transform.position;
		foreach (var name in new[] { "Main CameraM", "Main CameraA" })
		{
			var camera = Find(name).transform;
			// Both follow cameras come to rest at (30, 5.5, 0) facing the car after it drives to x
			// 40.
			Near(new Vector3(30, 5.5f, 0), camera.position);
			var look = car - camera.position;
			Near(look / look.magnitude, camera.forward);
		}
	}

	[Fact]
	public void TheArrowKeepsPointingAtTheParkingArea()
	{
		Go();
		Run("drive 30 1 20 1");
		var arrow = Find("Arrow").transform;
		var target = Find("ParkingArea").transform.position - arrow.position;
		// The arrow rides above the car at (30, 4, 20) and keeps its forward axis toward the
		// parking area.
		Near(new Vector3(30, 4, 20), arrow.position);
		Near(target / target.magnitude, arrow.forward);
	}

	[Fact]
	public void TheBarrelWaitsFortyFramesThenTiltsBelow325()
	{
		Round("Level1");
		var barrel = Find("Barrel").transform;
		// At 0.6 s the barrel still holds 340; it then tilts, stops once past 325 and stays there.
		Run("wait 0.6");
		Assert.Equal(340f, barrel.eulerAngles.x, 0.01f);
		Run("wait 0.2");
		Assert.InRange(barrel.eulerAngles.x, 325f, 339.9f);
		Run("wait 2");
		float stopped = barrel.eulerAngles.x;
		Assert.InRange(stopped, 324.5f, 325f);
		Run("wait 1");
		Assert.Equal(stopped, barrel.eulerAngles.x);
	}

	[Fact]
	public void TheHintShowsTheNextSpriteEveryThirdOfASecond()
	{
		Go();
		var hint = Find("Hint").GetComponent<UISprite>();
		for (int i = 0; i < 4; i++)
		{
			string shown = hint.spriteName;
			Run("wait 0.33");
			// Sprites cycle hint1, hint2, hint3: the next index is last digit mod 3 plus 1, so
			// hint3 gives 3 % 3 + 1 = 1.
			Assert.Equal("hint" + ((shown[^1] - '0') % 3 + 1), hint.spriteName);
		}
	}

	[Fact]
	public void TheParkingEdgesSetAndClearTheirFlags()
	{
		Go();
		var edges = new[] { "Top", "Buttom", "Left", "Right" };
		// Each Parking_ edge sets its own static flag on enter and clears it on exit.
		foreach (var edge in edges)
			Run("enter Parking_" + edge);
		Assert.True(ParkingTrigger.Isouter_topCollider && ParkingTrigger.Isouter_ButtomCollider && ParkingTrigger.Isouter_LeftCollider && ParkingTrigger.Isouter_RightCollider);
		foreach (var edge in edges)
			Run("exit Parking_" + edge);
		Assert.False(ParkingTrigger.Isouter_topCollider || ParkingTrigger.Isouter_ButtomCollider || ParkingTrigger.Isouter_LeftCollider || ParkingTrigger.Isouter_RightCollider);
	}

	[Theory]
	[InlineData("LC_Level_bttn", "LevelSelect")]
	[InlineData("LC_Next_bttn", "Level4")]
	[InlineData("LC_Retry_bttn", "Level3")]
	[InlineData("LC_ad_bttn", "Level3")]
	[InlineData("LF_Level_bttn", "LevelSelect")]
	[InlineData("LF_Menu_bttn", "MainMenu")]
	[InlineData("LF_Retry_bttn", "Level3")]
	[InlineData("LF_ad_bttn", "Level3")]
	[InlineData("TU_Level_bttn", "LevelSelect")]
	[InlineData("TU_Menu_bttn", "MainMenu")]
	[InlineData("TU_Retry_bttn", "Level3")]
	[InlineData("TU_ad_bttn", "Level3")]
	[InlineData("GC_Level_bttn", "LevelSelect")]
	[InlineData("GC_Menu_bttn", "MainMenu")]
	[InlineData("GC_Retry_bttn", "Level10")]
	[InlineData("GC_ad_bttn", "Level10")]
	[InlineData("P_Level_bttn", "LevelSelect")]
	[InlineData("P_Menu_bttn", "MainMenu")]
	[InlineData("P_Retry_bttn", "Level3")]
	[InlineData("P_ad_bttn", "Level3")]
	public void EndAndPauseScreenButtons(string button, string scene)
	{
		// GC buttons need Level10, the last level, to reach GameComplete; the rest use Level3, so
		// Next goes to Level4.
		Go(button.StartsWith("GC") ? "Level10" : "Level3");
		// Reaches each screen: parking for LC and GC, three wall hits for LF, a one-second clock
		// for TU, and pause for P.
		if (button.StartsWith("LC") || button.StartsWith("GC"))
			Run("enter ParkingArea", "wait 2.1");
		else if (button.StartsWith("LF"))
			Run("hit Wall", "hit Wall", "hit Wall", "wait 1.1");
		else if (button.StartsWith("TU"))
		{
			timer.timeLeft = 1;
			Run("wait 1.1");
		}
		else
			Run("click Pause_Bttn");
		string output = Run("click " + button);
		Assert.Equal(scene, Application.loadedLevelName);
		// Ad buttons print an Open URL line and reload the same level, while every other button
		// leaves timeScale at 1.
		if (button.EndsWith("ad_bttn"))
			Assert.Contains("Open URL https://", output);
		else
			Assert.Equal(1f, Time.timeScale);
		// Any level scene, named with a trailing digit, restarts at countdown "3".
		if (char.IsDigit(scene[^1]) && !button.EndsWith("ad_bttn"))
			Assert.Equal("3", Text("CountDown"));
	}
}
