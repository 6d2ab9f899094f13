/*
 * Drives the car selection screen, with an instance on each of its buttons, since OnClick branches
 * on the name of the object it sits on. The static carNumber, meant to run from 1 to 6, is the
 * shared selection, and the arrow buttons step it. Every frame changeStat maps carNumber to a
 * camera stop and enables the end arrows. It also checks whether the previous car's saved level
 * unlocks the car, writes the chosen Carname to PlayerPrefs and eases the camera toward the stop.
 * Start needs _Camera assigned and objects named Label, CarBttn1, CarBttn2 and Button_Drive in the
 * scene.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {
	
	GameObject carButton1;
	GameObject carButton2;
	GameObject Drive_bttn;
	UILabel Message;
	public GameObject _Camera;
	private float  posX;
	private float  posY;
	private float  posZ;
	private Vector3 newPosition;
	public float smooth;
	public static string player_car;
	/// <summary>
	/// Static, so every instance shares one selection and a click on either arrow is seen by all of
	/// them.
	/// </summary>
	public static int carNumber;



	void Awake () 
	{
	}



	void Start () {
		// Only the starting Y and Z are used later, as the camera height and depth for the first
		// four stops.
		posX = _Camera.transform.position.x;
		posY = _Camera.transform.position.y;
		posZ = _Camera.transform.position.z;
		// A PlayerPrefs key that was never saved reads as 0, so both volumes start at 0 until they
		// are stored elsewhere.
		MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat ("SFXvoulme");
		MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat ("Musicvoulme");
		Message =GameObject.Find ("Label").GetComponent<UILabel> ();
		carButton1 = GameObject.Find ("CarBttn1");
		carButton2 = GameObject.Find ("CarBttn2");
		Drive_bttn = GameObject.Find ("Button_Drive");
		carNumber = PlayerPrefs.GetInt ("PlayerCar");
		carNumber = 1;

	}
	
	void Update () {
		changeStat ();
	}




	/// <summary>
	/// Runs every frame, so the buttons, message and saved Carname are rewritten continually, not
	/// only when the choice changes. Example: carNumber 3 aims the camera at x 32.5, and Drive is
	/// enabled only if Car2Level is 5 or more.
	/// </summary>
	void changeStat () {
		Vector3 pos0 = new Vector3 (0.0f, posY, posZ);
		Vector3 pos1 = new Vector3 (15.0f, posY, posZ);
		Vector3 pos2 = new Vector3 (32.5f, posY, posZ);
		Vector3 pos3 = new Vector3 (50.5f, posY, posZ);
		// The last two stops also use their own Z instead of the camera's starting depth.
		Vector3 pos4 = new Vector3 (70.5f, posY, -4.8f);
		Vector3 pos5 = new Vector3 (91.5f, posY, -2);

		if (carNumber == 1) {
						newPosition = pos0;
						// At the first car the back arrow is disabled; at the sixth car the
						// forward arrow is disabled.
						carButton1.GetComponent<UIButton> ().isEnabled = false;
						carButton2.GetComponent<UIButton> ().isEnabled = true;
						PlayerPrefs.SetString ("Carname", "car1");
						Drive_bttn.GetComponent<UIButton> ().isEnabled = true;
						Message.text = string.Empty; 
				} else if (carNumber == 2) {
						newPosition = pos1;
						carButton1.GetComponent<UIButton> ().isEnabled = true;
						carButton2.GetComponent<UIButton> ().isEnabled = true;		
						int level = PlayerPrefs.GetInt ("Car1Level");
						// A level above 4 means at least five levels done with the previous car. A
						// key never saved reads 0 and keeps this car locked.
						if (level > 4) {
								PlayerPrefs.SetString ("Carname", "car2");
								Drive_bttn.GetComponent<UIButton> ().isEnabled = true; 
								Message.text = string.Empty;
						} else {
								// Carname is not written while a car is locked, so it keeps the
								// last unlocked car that was viewed.
								Message.text = "To Unlock This vehicle Complete 5 level with Tractor";
								Drive_bttn.GetComponent<UIButton> ().isEnabled = false;
						}
										
				} else if (carNumber == 3) {
						newPosition = pos2;
						carButton1.GetComponent<UIButton> ().isEnabled = true;
						carButton2.GetComponent<UIButton> ().isEnabled = true;
						int level = PlayerPrefs.GetInt ("Car2Level");
						if (level > 4) {
								PlayerPrefs.SetString ("Carname", "car3");
								Drive_bttn.GetComponent<UIButton> ().isEnabled = true; 
								Message.text = string.Empty;
						} else {
								Message.text = "To Unlock This vehicle Complete 5 level with Jeep";
								Drive_bttn.GetComponent<UIButton> ().isEnabled = false;
						}

				} else if (carNumber == 4) {
						newPosition = pos3;
						carButton1.GetComponent<UIButton> ().isEnabled = true;
						carButton2.GetComponent<UIButton> ().isEnabled = true;
						int level = PlayerPrefs.GetInt ("Car3Level");
						if (level > 4) {
								PlayerPrefs.SetString ("Carname", "car4");
								Drive_bttn.GetComponent<UIButton> ().isEnabled = true;
								Message.text = string.Empty;
						} else {
								Message.text = "To Unlock This vehicle Complete 5 level with Hummer";
								Drive_bttn.GetComponent<UIButton> ().isEnabled = false;
						}
						
				} else if (carNumber == 5) {
						newPosition = pos4;
						carButton1.GetComponent<UIButton> ().isEnabled = true;
						carButton2.GetComponent<UIButton> ().isEnabled = true;
					  	int level = PlayerPrefs.GetInt ("Car4Level");
						if (level > 4) {
								PlayerPrefs.SetString ("Carname", "car5");
								Drive_bttn.GetComponent<UIButton> ().isEnabled = true;
								Message.text = string.Empty;
						} else {
								Message.text = "To Unlock This vehicle Complete 5 level with Truck";
								Drive_bttn.GetComponent<UIButton> ().isEnabled = false;
						}
						
				} else if (carNumber == 6) {
						newPosition = pos5;
						carButton1.GetComponent<UIButton> ().isEnabled = true;
						carButton2.GetComponent<UIButton> ().isEnabled = false;
					   int level = PlayerPrefs.GetInt ("Car5Level");
						if (level > 4) {
								PlayerPrefs.SetString ("Carname", "car6");
								Drive_bttn.GetComponent<UIButton> ().isEnabled = true;
								Message.text = string.Empty;
						} else {
								Message.text = "To Unlock This vehicle Complete 5 level with Bus";
								Drive_bttn.GetComponent<UIButton> ().isEnabled = false;
						}
		 		}
		// Lerp moves a fraction of the remaining gap each frame, so the camera slows as it
		// arrives. Example: smooth 5 at deltaTime 0.02 covers 10% of the gap per frame; a product
		// of 1 or more snaps straight to the stop.
		_Camera.transform.position = Vector3.Lerp (_Camera.transform.position, newPosition, smooth * Time.deltaTime);
	}

	void OnClick()
	{
		switch (this.gameObject.name) {
		case "CarBttn1":
			// Keeps the selection at 1 or above.
			if (carNumber > 1)
			{
				carNumber = carNumber - 1; 
			}
			MasterAudio.PlaySound("bttn_Click");
	         break;
		case "CarBttn2":
			if (carNumber < 7)
			{
				carNumber = carNumber + 1;
			}
			MasterAudio.PlaySound("bttn_Click");
			break;
		case "Button_Back":
			MasterAudio.PlaySound("button");
	         SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu"); 
			break;
		case "Button_Drive":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen("LevelSelect"); 
			break;
		}

	}
}
