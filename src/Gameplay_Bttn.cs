/*
 * Handles the in-game button clicks from the object it is attached to, branching on that object's
 * name. Depending on the button, it toggles between two cameras, asks MasterPlayer to reset the
 * car, pause or resume, or loads the level select, main menu, same or next level. Other buttons
 * open an external page. Name prefixes group the buttons by panel, and most panels offer the same
 * level, menu and retry actions. Start applies the saved volumes and caches MasterPlayer and the
 * cameras named Main CameraA and Main CameraM, which must exist or Start throws.
 */
using UnityEngine;
public class Gameplay_Bttn : MonoBehaviour {

	MasterPlayer masterPlayer;
	UILabel label;
	Camera camera1;
	Camera camera2;
	AudioListener Audio1;
	AudioListener Audio2;
	/// <summary>
	/// Per-instance flag for which camera is live. It starts true, so the first click switches to
	/// Main CameraM.
	/// </summary>
	bool camA = true;

	void Start () {
		MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat ("SFXvoulme");
		MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat ("Musicvoulme");
		masterPlayer= (MasterPlayer)FindObjectOfType (typeof(MasterPlayer));
		camera1 = GameObject.Find ("Main CameraA").GetComponent<Camera>();
		camera2 = GameObject.Find ("Main CameraM").GetComponent<Camera>();
		// Listeners are switched in step with the cameras, so only the active camera's listener is
		// enabled.
		Audio1 = GameObject.Find ("Main CameraA").GetComponent<AudioListener>();
		Audio2 = GameObject.Find ("Main CameraM").GetComponent<AudioListener>();
	}
	
	void OnClick () {
		switch (this.gameObject.name) {
		case "Camera_Bttn":
			MasterAudio.PlaySound("button");
			camA = !camA;
		if(camA)
			{
				camera1.enabled=true;
				camera2.enabled=false;
				Audio1.enabled=true;
				Audio2.enabled=false;
				// The label shows the letter of the other camera, the one the next click selects.
				// GetComponentsInChildren also searches this object and throws if it finds no
				// UILabel.
				gameObject.GetComponentsInChildren<UILabel> () [0].text = "M";
			}
			else if(!camA)
			{
				camera1.enabled=false;
				camera2.enabled=true;
				Audio1.enabled=false;
				Audio2.enabled=true;
				gameObject.GetComponentsInChildren<UILabel> () [0].text = "A";
			}	
			break;
		case "Respawn_Bttn":
			MasterAudio.PlaySound("button");
			masterPlayer.carReset();
			Debug.Log ("requestSent");
			break;
		case "Pause_Bttn":
			MasterAudio.PlaySound("button");
			masterPlayer.Pause ();
			break;

		case "P_Level_bttn":
			// Time.timeScale carries over across scene loads, so it is set back to 1 before
			// leaving.
			Time.timeScale = 1.0f;
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect");
			break;

		case "P_Menu_bttn":
			Time.timeScale = 1.0f;
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
			break;

		case "P_Retry_bttn":
			MasterAudio.PlaySound("button");
		    // Retry from this panel calls MasterPlayer.Resume first, then reloads the scene
		    // currently loaded.
		    masterPlayer.Resume ();
			SMGameEnvironment.Instance.SceneManager.LoadLevel(Application.loadedLevelName);
			break;

		case "P_Resume_bttn":
			MasterAudio.PlaySound("button");
			masterPlayer.Resume();
			break;

		case "TU_Level_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect");
			break;

		case "TU_Menu_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
			break;

		case "TU_Retry_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel(Application.loadedLevelName);
			break;

		case "LF_Level_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect");
			break;
			
		case "LF_Menu_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
			break;
			
		case "LF_Retry_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel(Application.loadedLevelName);
			break;

		case "LC_Level_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect");
			break;
			
		case "LC_Next_bttn":
			MasterAudio.PlaySound("button");
			// Which level counts as next is left to the scene manager.
			SMGameEnvironment.Instance.SceneManager.LoadNextLevel();
			break;
			
		case "LC_Retry_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel(Application.loadedLevelName);
			break;
			
		case "GC_Level_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect");
			break;
			
		case "GC_Menu_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
			break;
			
		case "GC_Retry_bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel(Application.loadedLevelName);
			break;

		// The ad buttons play the click sound and open an external page through
		// Application.OpenURL, with no scene change.
		case "LF_ad_bttn":
			MasterAudio.PlaySound("button");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.boatparking");
			break;

		case "LC_ad_bttn":
			MasterAudio.PlaySound("button");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.BlockyCarParking");
			break;

		case "GC_ad_bttn":
			MasterAudio.PlaySound("button");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.ballbalance&hl=en");
			break;

		case "TU_ad_bttn":
			MasterAudio.PlaySound("button");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.ballbalance&hl=en");
			break;

		case "P_ad_bttn":
			MasterAudio.PlaySound("button");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.sniperzombiewar");
			break;
		}
	}
}
