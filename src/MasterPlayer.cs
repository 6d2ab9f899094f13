/*
 * Runs one level of a car game from countdown to result screen. Start reads the level number from
 * the scene name and the chosen car from PlayerPrefs, keeps only that car, takes camera and time
 * values from per-car tables, and hides every panel except the countdown. GetReady then frees the
 * car and sets the static GameStart flag. Meanwhile timeUpdater checks once a second whether the
 * car has left the height band around the static heightLimit. A run ends in levelFailed, Timeup or
 * LeveComplete, each of which clears GameStart, freezes the car, swaps the UI panels and shows an
 * interstitial ad; LeveComplete also saves the score and the car's progress. Pause and Resume
 * toggle Time.timeScale, which also halts the coroutines here, and Resume loads a fresh
 * interstitial.
 */
using UnityEngine;
using System;
using System.Collections;
using GoogleMobileAds.Api;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.Advertisements;

/// <summary>
/// Start moves this object onto the chosen car and parents it there, so transform.position and
/// transform.parent in carReset and timeUpdater refer to that car.
/// </summary>
public class MasterPlayer : MonoBehaviour
{
    public GameObject GameScreen_Panel;
    public GameObject LevelComplete_Panel;
    public GameObject LevelFailed_Panel;
    public GameObject Timeup_Panel;
    public GameObject Pause_Panel;
    public GameObject GameComplete_Panel;
    public GameObject GameReady_Panel;
    public GameObject Car_Control;

    /// <summary>
    /// Remaining hits before failure; playerHit greys out the life3, life2 and life1 icons as life
    /// passes 2, 1 and 0, so the icon logic assumes a start value of at most 3.
    /// </summary>
    public int life = 1;

    private UILabel GetReadyTimer;
    private UILabel Score;
    private UILabel Zombie;
    private UILabel LFScore;
    private UILabel ZombieDead;
    private GameObject niddle;
    private GameObject[] heightLimitObjects;
    /// <summary>
    /// currentlevel is the 1-based number parsed from the scene name; minus one, it indexes
    /// levelTarget and the level column of levelTimer, and targetZombie is copied from levelTarget
    /// in Start.
    /// </summary>
    private int totalHeightLimits, targetZombie, currentlevel;
    public int killedZombie;
    /// <summary>
    /// Static so it can be read without a reference; Start sets it to the number of Height_Limit
    /// objects found in the scene.
    /// </summary>
    public static int remainHeightLimits;
    public GameObject particle;
    /// <summary>
    /// Static flag that this class sets true only when the countdown ends and clears on every end
    /// of run; carReset and LeveComplete return early while it is false.
    /// </summary>
    public static bool GameStart;

    //level target
    private int[] levelTarget = { 0, 0, 1, 0, 0, 0, 1, 0, 1, 0, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
    /// <summary>
    /// Base time per car and level: the row is the car number minus one and the column the level
    /// number minus one, and Start adds 20 to the chosen entry before writing it to timer.timeLeft.
    /// With six rows, car numbers above 6 fall outside the table.
    /// </summary>
    private int[,] levelTimer = {
        { 100, 110, 130, 200, 220, 470, 470, 600, 700, 900, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 },
        { 80, 80, 90, 170, 240, 440, 500, 440, 650, 650, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 },
        { 80, 80, 90, 170, 240, 440, 500, 440, 650, 650, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 },
        { 80, 80, 90, 170, 240, 440, 500, 440, 650, 650, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 },
        { 80, 90, 140, 180, 280, 560, 560, 600, 700, 900, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 },
        { 80, 75, 150, 260, 280, 450, 560, 560, 740, 720, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 },
     
    };


    /// <summary>
    /// Chase camera settings per car, row is the car number minus one: column 0 is the distance and
    /// column 1 the height, copied into both PlayerCamera and PlayerCameraATM in Start.
    /// </summary>
    private float[,] cameraP = { 
        { 10f, 4.5f }, //car1
        { 8f, 2.5f }, //car2
		{ 10f, 3.0f }, //car3
        { 12f, 5f }, //car4
        { 12f, 4f }, //car5
        { 10f, 3f }  //car6
    };
    /// <summary>
    /// Scene name of the chosen car's next unfinished level, built from its saved counter plus one;
    /// LeveComplete advances the counter only when the loaded scene equals this name.
    /// </summary>
    private string levelname;
    public GameObject Players;
    private GameObject player;
    private string player_name;
    public GameObject life1, life2, life3;
    public GameObject collisionsprite;
    /// <summary>
    /// Latched to true by timeUpdater once the car has been above heightLimit - 5; until then only
    /// the lower bound can fail the run.
    /// </summary>
    private bool heightCheck;
    private string leaderboard = "YOUR_LEADERBOARD_ID";
    private string achievement1 = "YOUR_ACHIEVEMENT_1_ID";
    private string achievement2 = "YOUR_ACHIEVEMENT_2_ID";
    private string achievement3 = "YOUR_ACHIEVEMENT_3_ID";
    private string achievement4 = "YOUR_ACHIEVEMENT_4_ID";
    private string achievement5 = "YOUR_ACHIEVEMENT_5_ID";
    /// <summary>
    /// Static height that timeUpdater measures the car against; Start resets it to 0 because static
    /// values outlive a scene load, and while it is 0 the upper-bound failure is switched off.
    /// </summary>
    public static float heightLimit;
    /// <summary>
    /// Static point whose position and heading carReset uses for respawning; this class only reads
    /// it.
    /// </summary>
    public static GameObject respawnObject;
    private GameObject player1, player2, player3, player4, player5, player6;
    private float temp = -1;

    //Admob
	private BannerView bannerView;
	private InterstitialAd interstitial;
	
	// Use this for initialization
	void Start ()
	{
		
		// Both ads start loading before anything else, giving the interstitial time to load before
		// the first pause or end screen; the banner is shown only when GetReady finishes.
		RequestInterstitial ();
		RequestBanner ();
        

        String SceneName = Application.loadedLevelName;
        String[] sceneNameParts = SceneName.Split('l');
        // The scene name is split on lowercase 'l', so "Level3" gives {"Leve", "3"} and
        // currentlevel 3, and "Level10" gives 10; a name without a lowercase l followed by digits
        // makes int.Parse or the index throw.
        currentlevel = int.Parse(sceneNameParts[1]);
        targetZombie = levelTarget[currentlevel - 1];

        // heightLimit and timer.timeLeft are static and keep their values from the previous scene,
        // so both are cleared before this level's values are set.
        heightLimit = 0;
        timer.timeLeft = 0;

        heightLimitObjects = GameObject.FindGameObjectsWithTag("Height_Limit");
        totalHeightLimits = heightLimitObjects.Length;
        remainHeightLimits = totalHeightLimits;

        foreach (GameObject heightLimitObject in heightLimitObjects)
        {
            // Every Height_Limit marker is made invisible; the objects themselves stay in the
            // scene.
            heightLimitObject.renderer.enabled = false;
        }

        player_name = PlayerPrefs.GetString("Carname");
        String[] carNameParts = player_name.Split('r');
        // The saved car name is split on 'r', so "car2" gives {"ca", "2"} and carNo 2, which
        // selects row 1 of cameraP and levelTimer.
        int carNo = int.Parse(carNameParts[1]);
         
        // For car2 this sets distance 8 and height 2.5 on both camera scripts.
        PlayerCameraATM._distance = cameraP[carNo - 1, 0];
        PlayerCameraATM._height = cameraP[carNo - 1, 1];
        PlayerCamera._distance = cameraP[carNo - 1, 0];
        PlayerCamera._height = cameraP[carNo - 1, 1];


        // For car2 on Level3 this is levelTimer[1, 2] = 90 plus 20, so the run starts with 110 on
        // the timer.
        timer.timeLeft = levelTimer[carNo - 1, currentlevel - 1] + 20;
        player1 = GameObject.Find("Player1");
        player2 = GameObject.Find("Player2");
        player3 = GameObject.Find("Player3");
        player4 = GameObject.Find("Player4");
        player5 = GameObject.Find("Player5");
        player6 = GameObject.Find("Player6");
        // Only the chosen car is kept; the other five Player objects are destroyed.
        if (player_name == "car1")
        {
            player = player1;
            Destroy(player2);
            Destroy(player3);
            Destroy(player4);
            Destroy(player5);
            Destroy(player6);
        }
        else if (player_name == "car2")
        {
            player = player2;
            Destroy(player1);
            Destroy(player3);
            Destroy(player4);
            Destroy(player5);
            Destroy(player6);
        }
        else if (player_name == "car3")
        {
            player = player3;
            Destroy(player2);
            Destroy(player1);
            Destroy(player4);
            Destroy(player5);
            Destroy(player6);
        }
        else if (player_name == "car4")
        {
            player = player4;
            Destroy(player2);
            Destroy(player3);
            Destroy(player1);
            Destroy(player5);
            Destroy(player6);
        }
        else if (player_name == "car5")
        {
            player = player5;
            Destroy(player2);
            Destroy(player3);
            Destroy(player4);
            Destroy(player1);
            Destroy(player6);
        }
        else if (player_name == "car6")
        {
            Destroy(player2);
            Destroy(player3);
            Destroy(player4);
            Destroy(player5);
            Destroy(player1);
            player = player6;
        }
        
        // This object is moved onto the car and then parented to it, so from here on it moves with
        // the car.
        player.transform.position = transform.position;
        player.transform.rotation = transform.rotation;
        transform.parent = player.transform;

        //sfx and music

        MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat("SFXvoulme");
        MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat("Musicvoulme");

       

        //For Loading Next Level
        if (player_name == "car1")
        {
            // Each car key holds how many levels that car has finished, so with Car1Level 2 the
            // next level to play is "Level3".
            levelname = "Level" + (PlayerPrefs.GetInt("Car1Level") + 1);
        }
        else if (player_name == "car2")
        {
            levelname = "Level" + (PlayerPrefs.GetInt("Car2Level") + 1);
        }
        else if (player_name == "car3")
        {
            levelname = "Level" + (PlayerPrefs.GetInt("Car3Level") + 1);
        }
        else if (player_name == "car4")
        {
            levelname = "Level" + (PlayerPrefs.GetInt("Car4Level") + 1);
        }
        else if (player_name == "car5")
        {
            levelname = "Level" + (PlayerPrefs.GetInt("Car5Level") + 1);
        }
        else if (player_name == "car6")
        {
            levelname = "Level" + (PlayerPrefs.GetInt("Car6Level") + 1);
        }
        else
        {
            levelname = "Level" + (PlayerPrefs.GetInt("LevelCompleted") + 1);
        }

        // The car stays kinematic, so physics does not move it, until GetReady ends the countdown;
        // the hit flash sprite starts hidden.
        player.rigidbody.isKinematic = true;
        collisionsprite.GetComponent<UISprite>().enabled = false;


        Score = GameObject.Find("Score").GetComponent<UILabel>();
        LFScore = GameObject.Find("LFScore").GetComponent<UILabel>();
        niddle = GameObject.Find("Niddle");

        // The fall check starts at once but first turns the needle and waits a second, while the
        // countdown runs alongside it.
        StartCoroutine(timeUpdater());

        // Only the countdown panel is visible during the first four seconds; GetReady switches to
        // the controls and HUD afterwards.
        GameReady_Panel.SetActiveRecursively(true);
        Car_Control.SetActiveRecursively(false);
        GameScreen_Panel.SetActiveRecursively(false);
        LevelComplete_Panel.SetActiveRecursively(false);
        LevelFailed_Panel.SetActiveRecursively(false);
        Timeup_Panel.SetActiveRecursively(false);
        Pause_Panel.SetActiveRecursively(false);
        GameComplete_Panel.SetActiveRecursively(false);

        GameStart = false;

        StartCoroutine(GetReady());

	}

	// Update is called once per frame
	public void Update ()
	{
		
    }

    //Reset
    public void carReset()
    {
        Debug.Log(gameObject.transform.parent.name);
        if (!GameStart)
        {
            return;
        }
        float yawOffset;
        // Levels whose levelTarget entry is nonzero respawn the car turned 180 degrees from the
        // respawn object's heading, while the others face the same way; Level3, with entry 1, is
        // flipped.
        if (levelTarget[currentlevel - 1] == 0)
        {
            yawOffset = 0;
        }
        else
        {
            yawOffset = 180;
        }

        // Velocity and spin are cleared so the car keeps no old momentum; it is then placed 2
        // units above the respawn point, upright, with only the yaw kept.
        gameObject.transform.parent.rigidbody.velocity = Vector3.zero;
        gameObject.transform.parent.rigidbody.angularVelocity = Vector3.zero;
        gameObject.transform.parent.transform.eulerAngles = new Vector3(0, respawnObject.transform.eulerAngles.y + yawOffset, 0);
        gameObject.transform.parent.transform.position = new Vector3(respawnObject.transform.position.x, respawnObject.transform.position.y + 2, respawnObject.transform.position.z);
    }

    IEnumerator timeUpdater()
    {
        // Each one-second tick turns the needle 6 degrees, so it makes a full circle every 60
        // ticks.
        niddle.transform.eulerAngles = new Vector3(0, 0, niddle.transform.eulerAngles.z - 6);
        yield return new WaitForSeconds(1f);


        if (!heightCheck)
        {
            if (transform.position.y > heightLimit - 5)
            {    
                heightCheck = true;
            }
        }


        //Car died
        if (transform.position.y < (heightLimit - 6) || (transform.position.y > (heightLimit + 5) && heightCheck && heightLimit != 0))
        {
            // The car has failed when it is more than 6 below heightLimit or, once heightCheck is
            // set and heightLimit is nonzero, more than 5 above it; with heightLimit 20 that is
            // below 14 or above 25.
            Debug.Log(transform.position.y + " " + (heightLimit - 6) + " " + (heightLimit + 4));
            Debug.Log(transform.position.y < (heightLimit - 6));
            Debug.Log((transform.position.y > heightLimit + 5));
            
            // Controls go at once, the particle effect and lower drag follow after 1 second, and
            // the failure screen 4 seconds later, all in scaled time.
            GameStart = false;
            Car_Control.SetActiveRecursively(false);
            yield return new WaitForSeconds(1f);
            particle.SetActive(true);
            gameObject.transform.parent.gameObject.rigidbody.drag = 0.5f;
            yield return new WaitForSeconds(4f);
            levelFailed();
            // Ending here stops the chain, so no further checks run after a fall.
            yield break;
        }
        // The coroutine restarts itself instead of looping, until a fall fails the level.
        // WaitForSeconds uses scaled time, so Pause (timeScale 0) also stops these checks.
        StartCoroutine(timeUpdater());  

    }

    //For Level Failed
    public void levelFailed()
    {
        // Ends the run: the car is frozen, only the failure panel is shown, and the score text is
        // 500 per killed zombie, so 3 kills show 1500; the interstitial shows only if it has
        // finished loading.
        GameStart = false;
        player.rigidbody.isKinematic = true;
	
        Car_Control.SetActiveRecursively(false);
        GameScreen_Panel.SetActiveRecursively(false);
        LevelComplete_Panel.SetActiveRecursively(false);
        LevelFailed_Panel.SetActiveRecursively(true);
        Timeup_Panel.SetActiveRecursively(false);
        Pause_Panel.SetActiveRecursively(false);
        GameComplete_Panel.SetActiveRecursively(false);
        LFScore.text = "" + killedZombie * 500;

        //Admob Interstitial
		ShowInterstitial ();

    }

    //Time Up
    public void Timeup()
    {
        // Same end-of-run steps as levelFailed, but with the time-up panel and no score text.
        GameStart = false;
        player.rigidbody.isKinematic = true;

        Car_Control.SetActiveRecursively(false);
        GameScreen_Panel.SetActiveRecursively(false);
        LevelComplete_Panel.SetActiveRecursively(false);
        LevelFailed_Panel.SetActiveRecursively(false);
        Timeup_Panel.SetActiveRecursively(true);
        Pause_Panel.SetActiveRecursively(false);
        GameComplete_Panel.SetActiveRecursively(false);

		ShowInterstitial ();
	}
    //For Level Complete
    public void LeveComplete()
    {
        // GameStart is cleared just below, so only the first call in a run scores; a repeated
        // trigger returns here.
        if (!GameStart)
        {
            return;
        }
        Debug.Log(killedZombie + " " + targetZombie);
        {
            GameStart = false;

            //Score
            int tempCoin = 1000 + (int)timer.timeLeft * 20;
            // The score is 1000 plus 20 for each whole unit left on the timer, so 40 left gives
            // 1800; that value is shown and added to the saved TotalScore.
            Score.text = "Score:" + tempCoin;
            tempCoin = tempCoin + PlayerPrefs.GetInt("TotalScore");
            PlayerPrefs.SetInt("TotalScore", tempCoin);
            player.rigidbody.isKinematic = true;
            //Score end

            Car_Control.SetActiveRecursively(false);
            GameScreen_Panel.SetActiveRecursively(false);
            LevelFailed_Panel.SetActiveRecursively(false);
            Timeup_Panel.SetActiveRecursively(false);
            Pause_Panel.SetActiveRecursively(false);

            //For Loading Next Level
            if (levelname == Application.loadedLevelName)
            {
                // Progress advances only when this scene is the car's next unfinished level: with
                // Car2Level 2, finishing Level3 sets it to 3, while replaying Level1 leaves it at
                // 2.
                if (player_name == "car1")
                {
                    int temp = PlayerPrefs.GetInt("Car1Level");
                    PlayerPrefs.SetInt("Car1Level", temp + 1);
                }
                else if (player_name == "car2")
                {
                    int temp = PlayerPrefs.GetInt("Car2Level");
                    PlayerPrefs.SetInt("Car2Level", temp + 1);
                }
                else if (player_name == "car3")
                {
                    int temp = PlayerPrefs.GetInt("Car3Level");
                    PlayerPrefs.SetInt("Car3Level", temp + 1);
                }
                else if (player_name == "car4")
                {
                    int temp = PlayerPrefs.GetInt("Car4Level");
                    PlayerPrefs.SetInt("Car4Level", temp + 1);
                }
                else if (player_name == "car5")
                {
                    int temp = PlayerPrefs.GetInt("Car5Level");
                    PlayerPrefs.SetInt("Car5Level", temp + 1);
                }
                else if (player_name == "car6")
                {
                    int temp = PlayerPrefs.GetInt("Car6Level");
                    PlayerPrefs.SetInt("Car6Level", temp + 1);
                }
                else
                {
                    int temp = PlayerPrefs.GetInt("LevelCompleted");
                    PlayerPrefs.SetInt("LevelCompleted", temp + 1);
                }
            }

            // Level10 is treated as the last level and shows the game-complete panel instead of
            // the level-complete panel.
            if (Application.loadedLevelName == "Level10")
            {
                LevelComplete_Panel.SetActiveRecursively(false);
                GameComplete_Panel.SetActiveRecursively(true);
            }
            else
            {
                LevelComplete_Panel.SetActiveRecursively(true);
                GameComplete_Panel.SetActiveRecursively(false);
            }

            // Achievements are checked after the progress counter is written, so the level just
            // finished counts.
            Achivement();

            ShowInterstitial();
        }
    }

    public void Pause()
    {
        // The interstitial is shown before the pause panel; Time.timeScale 0 then halts physics
        // and every WaitForSeconds in this class, including the countdown and fall checks, until
        // Resume.
        ShowInterstitial();
        Car_Control.SetActiveRecursively(false);
        GameScreen_Panel.SetActiveRecursively(false);
        LevelComplete_Panel.SetActiveRecursively(false);
        LevelFailed_Panel.SetActiveRecursively(false);
        Timeup_Panel.SetActiveRecursively(false);
        Pause_Panel.SetActiveRecursively(true);
        GameComplete_Panel.SetActiveRecursively(false);

        //SetTime
        Time.timeScale = 0;

        

    }

    public void Resume()
    {
        Time.timeScale = 1;
        Car_Control.SetActiveRecursively(true);
        GameScreen_Panel.SetActiveRecursively(true);
        LevelComplete_Panel.SetActiveRecursively(false);
        LevelFailed_Panel.SetActiveRecursively(false);
        Timeup_Panel.SetActiveRecursively(false);
        Pause_Panel.SetActiveRecursively(false);
        GameComplete_Panel.SetActiveRecursively(false);
		// An interstitial object is shown only once, so the old one is destroyed and a new one is
		// loaded here for the next pause or end screen.
		interstitial.Destroy ();
		RequestInterstitial ();
    }

    public void playerHit()
    {
        // With life starting at 3, the first hit greys out life3, the second life2, and the third
        // life1 and starts the failure popup; with the default of 1, the first hit goes straight
        // to 0.
        life--;

        if (life == 2)
        {
            life3.GetComponent<UIButton>().isEnabled = false;
            life3.GetComponent<TweenScale>().enabled = false;
        }
        if (life == 1)
        {
            life2.GetComponent<UIButton>().isEnabled = false;
            life2.GetComponent<TweenScale>().enabled = false;
        }

        if (life <= 0)
        {
            life1.GetComponent<UIButton>().isEnabled = false;
            life1.GetComponent<TweenScale>().enabled = false;
            // The failure screen follows 1 second later through Levelfailedpopup.
            StartCoroutine(Levelfailedpopup());
        }
    }


    public IEnumerator collisioneffect()
    {
        // Public coroutine that shows the collision sprite for 1.5 seconds of scaled time; callers
        // have to start it with StartCoroutine.
        collisionsprite.GetComponent<UISprite>().enabled = true;
        yield return new WaitForSeconds(1.5f);
        collisionsprite.GetComponent<UISprite>().enabled = false;
    }
    IEnumerator Levelfailedpopup()
    {
        yield return new WaitForSeconds(1f);
        levelFailed();
    }

    IEnumerator GetReady()
    {
        // Shows 3, 2, 1 and GO at one-second steps, then after the fourth second starts the run:
        // GameStart is set, physics takes over the car, and the controls, HUD and banner appear.
        GetReadyTimer = GameObject.Find("CountDown").GetComponent<UILabel>();
        GetReadyTimer.text = "3";
        yield return new WaitForSeconds(1f);
        GetReadyTimer.text = "2";
        yield return new WaitForSeconds(1f);
        GetReadyTimer.text = " 1";
        yield return new WaitForSeconds(1f);
        GetReadyTimer.text = "G O  !";
        yield return new WaitForSeconds(1f);
        GameStart = true;
        player.rigidbody.isKinematic = false;
        GameReady_Panel.SetActiveRecursively(false);
        Car_Control.SetActiveRecursively(true);
        GameScreen_Panel.SetActiveRecursively(true);


        //Admob Banner
		bannerView.Show ();
    }

    void Achivement()
    {
        // Each of car1 to car5 reports its own achievement at 100 percent once its saved counter
        // is above 4, that is after its fifth finished level, and only while the local user is
        // signed in; car6 has no branch.
        if (player_name == "car1")
        {
            int carlevel = PlayerPrefs.GetInt("Car1Level");
            if (carlevel > 4)
            {
                if (Social.localUser.authenticated)
                {
                    // The callback only logs whether the report succeeded; nothing is retried.
                    Social.ReportProgress(achievement1, 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("You've successfully logged in");
                        }
                        else
                        {
                            Debug.Log("Login failed for some reason");
                        }
                        // handle success or failure


                    });

                }
            }
        }
        else if (player_name == "car2")
        {
            int carlevel = PlayerPrefs.GetInt("Car2Level");
            if (carlevel > 4)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement2, 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("You've successfully logged in");
                        }
                        else
                        {
                            Debug.Log("Login failed for some reason");
                        }
                        // handle success or failure


                    });

                }
            }
        }
        else if (player_name == "car3")
        {
            int carlevel = PlayerPrefs.GetInt("Car3Level");
            if (carlevel > 4)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement3, 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("You've successfully logged in");
                        }
                        else
                        {
                            Debug.Log("Login failed for some reason");
                        }
                        // handle success or failure


                    });

                }
            }
        }
        else if (player_name == "car4")
        {
            int carlevel = PlayerPrefs.GetInt("Car4Level");
            if (carlevel > 4)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement4, 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("You've successfully logged in");
                        }
                        else
                        {
                            Debug.Log("Login failed for some reason");
                        }
                        // handle success or failure


                    });

                }
            }
        }
        else if (player_name == "car5")
        {
            int carlevel = PlayerPrefs.GetInt("Car5Level");
            if (carlevel > 4)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement5, 100.0f, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("You've successfully logged in");
                        }
                        else
                        {
                            Debug.Log("Login failed for some reason");
                        }
                        // handle success or failure


                    });

                }
            }
        }
    }
		
	#region Admob
	private void RequestBanner()
	{
		// The banner is created and loaded here but stays hidden until GetReady calls Show after
		// the countdown; each registered handler only prints the event.
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	
	private void RequestInterstitial()
	{
		// Each call creates a new InterstitialAd and overwrites the field, which is why Resume
		// destroys the old one before calling this.
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// Every ad request carries the same test devices, keyword, targeting values and extra, and
		// test devices receive test ads.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}
	
	private void ShowInterstitial()
	{
		// If loading has not finished, nothing is shown and the caller carries on, so end screens
		// and the pause panel appear with or without an ad.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}
	#endregion
	
	#region Banner callback handlers
	
	/// <summary>
	/// The banner handlers only write the event, and the failure message where one is given, to the
	/// log.
	/// </summary>
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	void HandleAdClosing (object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	#endregion
	
	#region Interstitial callback handlers
	
	/// <summary>
	/// The interstitial handlers also only log; none of them reloads after a failed load or a
	/// close.
	/// </summary>
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	#endregion
}
