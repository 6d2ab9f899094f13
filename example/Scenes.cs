// What Unity's scene files would hold, built in code: only the objects, components and inspector
// values that the game's scripts look up. There is no art.
using System;
using System.Linq;
using UnityEngine;

static class Scenes
{
	/// <summary>
	/// Engine.Step calls this after each load, once the old scene's objects are cleared, so each
	/// call starts from an empty scene. LevelSelect is tested before the Level prefix, which it
	/// shares; any other Level name, such as Level7 or Level99, gets the one level layout, and an
	/// unknown name leaves the scene empty.
	/// </summary>
	public static void Build(string scene)
	{
		if (scene == "MainMenu")
			MainMenu();
		else if (scene == "VehicleSelect")
			VehicleSelect();
		else if (scene == "LevelSelect")
			LevelSelect();
		else if (scene.StartsWith("Level"))
			Level();
		else
			Console.WriteLine("Scene " + scene + " couldn't be loaded");
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Engine.Objects, so it is live at once.
	/// Setting the parent keeps the world position, so a new child stays at the origin:
	/// GameScreen_Panel under the rig at (0, 1, 0) gets the local offset (0, -1, 0).
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Sets the world position and returns the same object, so calls chain.
	/// </summary>
	static GameObject At(this GameObject g, float x, float y, float z)
	{
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Its collider is what Host's enter and exit commands hand to scripts; on the car's side, the
	/// Player-tagged Body gives the collider.
	/// </summary>
	static GameObject Solid(string name, GameObject parent = null, string tag = "Untagged")
	{
		var g = Make(name, parent, tag);
		g.AddComponent<Collider>();
		return g;
	}

	/// <summary>
	/// UIButton goes on first, so Host's click finds its isEnabled flag, and T's Awake, which
	/// AddComponent runs, already sees the button.
	/// </summary>
	static T Button<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
	{
		var g = Make(name, parent);
		g.AddComponent<UIButton>();
		return g.AddComponent<T>();
	}

	static T Widget<T>(string name, GameObject parent) where T : MonoBehaviour, new() => Make(name, parent).AddComponent<T>();

	static void MainMenu()
	{
		var menu = Make("MainMenu_Panel");
		var setting = Make("Setting_Panel");
		var instruction = Make("Instruction_Panel");
		var music = Widget<UISlider>("MusicSlider", setting).gameObject;
		var sfx = Widget<UISlider>("SFXSlider", setting).gameObject;
		var score = Widget<UILabel>("Score_Text", menu).gameObject;
		// Seven buttons go on the main panel and a back button on each of the other two panels,
		// all wired to the same objects.
		var buttons = new[] { "Play", "Setting", "Instruction", "MoreGames", "Achivement", "LeaderBoard", "SubmitScore" }
			.Select(name => (name, menu)).Append(("Setting_Back_Bttn", setting)).Append(("Instruction_Back_Bttn", instruction));
		foreach (var (name, panel) in buttons)
		{
			var b = Button<MainMenuBttnClick>(name, panel);
			b.mainmenuPanel = menu;
			b.insturctionPanel = instruction;
			b.settingPanel = setting;
			b.MusicSlider = music;
			b.SFXSlider = sfx;
			b.score_text = score;
		}
		// Turned off after their children exist; activeInHierarchy checks parents, so the sliders
		// and back buttons below stay hidden from Find and get no Start until their panel is
		// shown.
		setting.SetActive(false);
		instruction.SetActive(false);
	}

	static void VehicleSelect()
	{
		var garage = Make("Garage_Camera").At(0, 1.5f, -6);
		garage.AddComponent<Camera>();
		Widget<UILabel>("Label", null);
		foreach (var name in new[] { "CarBttn1", "CarBttn2", "Button_Drive", "Button_Back" })
		{
			var b = Button<CarSelection>(name);
			b._Camera = garage;
			b.smooth = 5;
		}
	}

	static void LevelSelect()
	{
		var first = Make("First10Level_Panel");
		var second = Make("Second10Level_Panel");
		// Level1 to Level10 sit under the first panel and Level11 to Level20 under the second;
		// every LevelControl shares one array of all twenty.
		var levels = Enumerable.Range(1, 20).Select(i => Make("Level" + i, i <= 10 ? first : second)).ToArray();
		foreach (var level in levels)
		{
			level.AddComponent<UIButton>();
			level.AddComponent<LevelControl>().Levels = levels;
		}
		foreach (var name in new[] { "Frist10Level_Bttn", "Second10Level_Bttn", "Back_Bttn", "Drive_Bttn" })
		{
			var b = Button<LevelselectScreenControl>(name);
			b.First10levelPanel = first;
			b.Second10levelPanel = second;
		}
	}

	// Level1 to Level20 share one layout. The HUD panel rides on the camera rig.
	static void Level()
	{
		var rig = Make("CameraRig").At(0, 1, 0);
		var master = rig.AddComponent<MasterPlayer>();
		master.life = 3;
		var explosion = Prefab("explosion_asteroid");
		var fireworks = Prefab("Fireworks");
		// Player1 to Player6 stand in a row at x = 8, 16, ... 48; Host drives the lowest-numbered
		// active one.
		for (int i = 1; i <= 6; i++)
		{
			var car = Make("Player" + i);
			car.AddComponent<Rigidbody>();
			var gameplay = car.AddComponent<CarGameplay>();
			gameplay.partical_prefab = explosion;
			gameplay.partical_prefab2 = fireworks;
			Solid("Body", car, "Player");
			// The car moves after its Body is attached, so Body keeps a zero local offset: Player2
			// and its Body both end at (16, 1, -20).
			car.At(i * 8, 1, -20);
		}
		var cameraA = Make("Main CameraA");
		cameraA.AddComponent<Camera>();
		cameraA.AddComponent<AudioListener>();
		cameraA.AddComponent<PlayerCameraATM>().target = rig.transform;
		var cameraM = Make("Main CameraM");
		cameraM.AddComponent<Camera>().enabled = false;
		cameraM.AddComponent<AudioListener>().enabled = false;
		cameraM.AddComponent<PlayerCamera>().target = rig.transform;
		Make("Timer").AddComponent<timer>();
		// Height_Limit1 keeps the origin; Height_Limit2, at (60, 4, 60) and turned 90 degrees
		// about Y, shares its tag.
		Solid("Height_Limit1", null, "Height_Limit").AddComponent<Renderer>();
		var checkpoint = Solid("Height_Limit2", null, "Height_Limit").At(60, 4, 60);
		checkpoint.AddComponent<Renderer>();
		checkpoint.transform.eulerAngles = new Vector3(0, 90, 0);
		var parking = Solid("ParkingArea").At(0, 0, 100);
		parking.AddComponent<ParkingTrigger>();
		Solid("Parking_Top", parking).AddComponent<Parking_Top>();
		Solid("Parking_Buttom", parking).AddComponent<Parking_Buttom>();
		Solid("Parking_Left", parking).AddComponent<Parking_Left>();
		Solid("Parking_Right", parking).AddComponent<Parking_Right>();
		Solid("Wall", null, "Collision").At(20, 0, 20);
		Solid("Enemy1", null, "Enemy").At(-20, 0, 20);
		Solid("Enemy2", null, "Enemy").At(-20, 0, 40);
		var barrel = Make("Barrel").At(30, 0, 0);
		barrel.transform.eulerAngles = new Vector3(340, 0, 0);
		barrel.AddComponent<BarielRotation>();

		master.GameReady_Panel = Make("GameReady_Panel");
		Widget<UILabel>("CountDown", master.GameReady_Panel);
		var game = master.GameScreen_Panel = Make("GameScreen_Panel", rig);
		Make("Niddle", game);
		Widget<UILabel>("Camera_Label", Button<Gameplay_Bttn>("Camera_Bttn", game).gameObject).text = "M";
		Button<Gameplay_Bttn>("Respawn_Bttn", game);
		Button<Gameplay_Bttn>("Pause_Bttn", game);
		master.life1 = Button<TweenScale>("life1", game).gameObject;
		master.life2 = Button<TweenScale>("life2", game).gameObject;
		master.life3 = Button<TweenScale>("life3", game).gameObject;
		master.collisionsprite = Make("Collision_Sprite", game);
		master.collisionsprite.AddComponent<UISprite>().spriteName = "collision";
		// Placed at world (0, 4, 0) after parenting, the arrow then moves with the rig.
		Make("Arrow", game).At(0, 4, 0).AddComponent<DirectionalArrow>().target = parking.transform;
		var hint = Widget<ChangeTexture>("Hint", game);
		hint.ani = hint.gameObject.AddComponent<UISprite>();
		hint.spriteName = new[] { "hint1", "hint2", "hint3" };
		master.Car_Control = Make("Car_Control");
		master.LevelComplete_Panel = Panel("LevelComplete_Panel", "LC_", "Level", "Next", "Retry", "ad");
		Widget<UILabel>("Score", master.LevelComplete_Panel);
		master.LevelFailed_Panel = Panel("LevelFailed_Panel", "LF_", "Level", "Menu", "Retry", "ad");
		Widget<UILabel>("LFScore", master.LevelFailed_Panel);
		master.Timeup_Panel = Panel("Timeup_Panel", "TU_", "Level", "Menu", "Retry", "ad");
		master.Pause_Panel = Panel("Pause_Panel", "P_", "Level", "Menu", "Retry", "Resume", "ad");
		master.GameComplete_Panel = Panel("GameComplete_Panel", "GC_", "Level", "Menu", "Retry", "ad");
		master.particle = Make("Particle");
		master.particle.SetActive(false);
	}

	/// <summary>
	/// Button names are prefix + word + _bttn: Pause_Panel gets P_Level_bttn, P_Menu_bttn,
	/// P_Retry_bttn, P_Resume_bttn and P_ad_bttn.
	/// </summary>
	static GameObject Panel(string name, string prefix, params string[] buttons)
	{
		var panel = Make(name);
		foreach (var b in buttons)
			Button<Gameplay_Bttn>(prefix + b + "_bttn", panel);
		return panel;
	}

	// Kept outside the scene, as a prefab asset is.
	static GameObject Prefab(string name)
	{
		var g = new GameObject(name);
		// Out of Engine.Objects, it is never found, updated or marked destroyed by a load, so it
		// stays usable for Instantiate, whose copies do join the scene.
		Engine.Objects.Remove(g);
		return g;
	}
}
