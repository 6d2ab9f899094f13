/*
 * Main-menu button logic shared by every menu button, choosing its action from the name of the
 * GameObject it sits on. Start activates Google Play Games, writes default settings on first
 * launch, loads saved volumes into the sliders and audio, and shows the stored total score. Update
 * copies the slider values into MasterAudio and PlayerPrefs every frame. OnClick swaps panels,
 * loads the vehicle selection scene, or opens the Play Games achievement and leaderboard screens,
 * signing in first when needed.
 */
using UnityEngine;
using GooglePlayGames;


public class MainMenuBttnClick : MonoBehaviour {

	public GameObject mainmenuPanel;
	public GameObject insturctionPanel;
	public GameObject settingPanel;
	public GameObject MusicSlider,SFXSlider;
	public GameObject score_text;

	/// <summary>
	/// Static total read from PlayerPrefs in Start; SubmitScore reports this value to the
	/// leaderboard.
	/// </summary>
	public  static int TotalScore;


	private UISlider MusicSliderval;
	private UISlider SFXSliderval;
	private SoundManager sound;
	UILabel Total_Score;

	UILabel googleplus_sign;
	void Awake ()
	{

	
	}
	// Use this for initialization
 	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate();

		string _isLoginOnce=PlayerPrefs.GetString("_isLoginOnce");
		// A missing key does not read as "True", so the first launch stores full volumes and the
		// default car before the sliders read them below.
		if(_isLoginOnce!="True"){
			PlayerPrefs.SetString("_isLoginOnce","True");
			PlayerPrefs.SetFloat("SFXvoulme",1);
			PlayerPrefs.SetFloat("Musicvoulme",1);
			PlayerPrefs.SetString("Carname","car1");
		}

		if(_isLoginOnce=="True"){
			print (" isLoginOnce "+_isLoginOnce);
		}

		MusicSliderval = MusicSlider.GetComponent<UISlider>(); 
		SFXSliderval   = SFXSlider.GetComponent<UISlider>(); 

		MusicSliderval.value = PlayerPrefs.GetFloat("Musicvoulme");
		SFXSliderval.value   = PlayerPrefs.GetFloat("SFXvoulme");

		// The SFX slider drives the master volume and the music slider drives the playlist volume;
		// Update keeps this same mapping.
		MasterAudio.MasterVolumeLevel = SFXSliderval.value;
		MasterAudio.PlaylistMasterVolume = MusicSliderval.value;

		Debug.Log(SFXSliderval.value);


		TotalScore = PlayerPrefs.GetInt("TotalScore");
		Total_Score = score_text.GetComponent<UILabel> ();
		Total_Score.text = "Total Score : " + TotalScore;

		
	}
	//// Update is called once per frame
	 void Update () {

	 	// Runs every frame, so a slider drag is heard at once and saved with no save button; it
	 	// also writes PlayerPrefs on every frame.
	 	MasterAudio.MasterVolumeLevel = SFXSliderval.value;
		MasterAudio.PlaylistMasterVolume = MusicSliderval.value;
		PlayerPrefs.SetFloat("SFXvoulme", SFXSliderval.value);
		PlayerPrefs.SetFloat("Musicvoulme", MusicSliderval.value);

	}
	


	void OnClick()
	{


		// Each button needs its own copy of this script, named exactly as one of the cases; any
		// other name does nothing.
		switch (gameObject.name) {

		case "Play":
			MasterAudio.PlaySound("button");

			SMGameEnvironment.Instance.SceneManager.LoadScreen("VehicleSelect");	
		break;

		case "Setting":
			MasterAudio.PlaySound("button");
		// Settings and Instruction hide the main panel and show their own panel; the matching Back
		// buttons reverse the swap.
		settingPanel.SetActiveRecursively(true);
		mainmenuPanel.SetActiveRecursively(false);
		break;

		case "Instruction":
			MasterAudio.PlaySound("button");
			mainmenuPanel.SetActiveRecursively(false);
		insturctionPanel.SetActiveRecursively(true);
		break;

		case "Instruction_Back_Bttn":
			MasterAudio.PlaySound("button");
		mainmenuPanel.SetActiveRecursively(true);
		insturctionPanel.SetActiveRecursively(false);
		break;	

		case "Setting_Back_Bttn":
			MasterAudio.PlaySound("button");
		mainmenuPanel.SetActiveRecursively(true);
		settingPanel.SetActiveRecursively(false);
		break;

     	case "MoreGames":
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
		break;

		case "Achivement":
			// When not signed in, it authenticates first and opens the achievements only on
			// success; a failed login is only logged.
			if (Social.localUser.authenticated) {
				
				Social.ShowAchievementsUI();
			}
			else
			{
				
				Social.localUser.Authenticate((bool success) => {
					if (success) {

						Debug.Log("You've successfully logged in");
						Social.ShowAchievementsUI();
						
					} else {
						Debug.Log("Login failed for some reason");
					}
				} );
			}
			break;


				case "LeaderBoard":
			if (Social.localUser.authenticated) {

				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
			}
			else
			{
					
				Social.localUser.Authenticate((bool success) => {
					if (success) {

					Debug.Log("You've successfully logged in");
					((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);


				} else {
					Debug.Log("Login failed for some reason");
						}
					} );
			}
			break;

			case "SubmitScore":
			if (Social.localUser.authenticated) {
				
				// The leaderboard opens only if the report succeeds.
				Social.ReportScore(TotalScore,leaderboard,(bool success) => {
					if (success) {

						((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
						
						
					} else {
						Debug.Log("Score report failed");
						}
				} );
			}
			else
			{
					
				Social.localUser.Authenticate((bool success) => {
					if (success) {

						Debug.Log("You've successfully logged in");
						// On this sign-in path the leaderboard opens whatever the report result.
						Social.ReportScore(TotalScore,leaderboard,(bool reported) => {
							((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
						} );
					
					} else {
						Debug.Log("Login failed for some reason");
					}
				} );

			}
			break;

		}


	}

	/// <summary>
	/// Leaderboard ID used by both the LeaderBoard and SubmitScore cases.
	/// </summary>
	private string leaderboard = "LEADERBOARD_ID";
	private string achievement1 = "ACHIEVEMENT_1_ID";
	private string achievement2 = "ACHIEVEMENT_2_ID";
	private string achievement3 = "ACHIEVEMENT_3_ID";
	private string achievement4 = "ACHIEVEMENT_4_ID";
	private string achievement5 = "ACHIEVEMENT_5_ID";



}
