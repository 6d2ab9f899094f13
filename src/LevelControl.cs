/*
 * Sets up a level-select grid. On Start every level button is disabled, then the buttons up to the
 * saved progress for the chosen car are re-enabled. Clicking an enabled button loads the scene
 * named after that button. Progress and car choice come from PlayerPrefs, so other screens must
 * store them under the keys read here before this object starts.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour
{
	
	
	/// <summary>
	/// Each entry must carry a UIButton. Start enables entries by index from zero, so the array
	/// order is the unlock order.
	/// </summary>
	public GameObject[] Levels;
	
	public static int LevelCompleted;
	private SMSceneManager sceneManager;
	private SMILevelProgress levelProgress;

	
	
	private string levelname ;
	
	
	/// <summary>
	/// Read from the "Carname" PlayerPrefs key in Start. It picks which progress key decides how
	/// many buttons unlock.
	/// </summary>
	private string player_name;
	
	
	
	void  Start (){
		levelname="Level";
		player_name=PlayerPrefs.GetString("Carname");
		 // Everything starts locked, so only the range re-enabled below ends up clickable.
		 for (int i = 0; i < Levels.Length;i++)
		 {
			Levels[i].GetComponent<UIButton>().isEnabled=false;
		 }
		 
		 Debug.Log(PlayerPrefs.GetInt("LevelCompleted"));
		
		
		
		
		// Each known car keeps its own progress key. The loop bound is inclusive, so a stored
		// value of 3 enables Levels[0] through Levels[3], which is four buttons. A missing key
		// reads as 0 and still unlocks the first button.
		if(player_name=="car1"){
			for (int i = 0; i <= PlayerPrefs.GetInt("Car1Level");i++)
			{
				Levels[i].GetComponent<UIButton>().isEnabled=true;
			}
		}
		else if(player_name=="car2"){
			for (int i = 0; i <= PlayerPrefs.GetInt("Car2Level");i++)
			{
				Levels[i].GetComponent<UIButton>().isEnabled=true;
			}
		}
		else if(player_name=="car3"){
			for (int i = 0; i <= PlayerPrefs.GetInt("Car3Level");i++)
			{
				Levels[i].GetComponent<UIButton>().isEnabled=true;
			}
		}
		else if(player_name=="car4"){
			for (int i = 0; i <= PlayerPrefs.GetInt("Car4Level");i++)
			{
				Levels[i].GetComponent<UIButton>().isEnabled=true;
			}
		}
		
		else if(player_name=="car5"){
			for (int i = 0; i <= PlayerPrefs.GetInt("Car5Level");i++)
			{
				Levels[i].GetComponent<UIButton>().isEnabled=true;
			}
		}
		else if(player_name=="car6"){
			for (int i = 0; i <= PlayerPrefs.GetInt("Car6Level");i++)
			{
				Levels[i].GetComponent<UIButton>().isEnabled=true;
			}
		}
		else
		{
			// Any other car name, or an empty one, falls back to the shared "LevelCompleted" key.
			for (int i = 0; i <= PlayerPrefs.GetInt("LevelCompleted");i++)
			{
				Levels[i].GetComponent<UIButton>().isEnabled=true;
			}

		}
		
		
		
		
		
		
		
		
		
		
	}
	
	
	/// <summary>
	/// Runs when this object is clicked. The script is expected on each level button, and the
	/// object's own name picks the scene to load, so a name outside Level1 to Level20 does nothing.
	/// </summary>
	void OnClick()
	{
		
		switch( gameObject.name )
		{
		case "Level1":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level1");
			break;
		 case "Level2":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level2");
			break;
		    case "Level3":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level3");
			break;
		    case "Level4":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level4");
			break;
		    case "Level5":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level5");
			break;
		    case "Level6":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level6");
			break;
		    case "Level7":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level7");
			break;
		    case "Level8":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level8");
			break;
		    case "Level9":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level9");
			break;
		    case "Level10":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level10");
			break;
		    case "Level11":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level11");
			break;
		    case "Level12":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level12");
			break;
		    case "Level13":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level13");
			break;
		    case "Level14":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level14");
			break;
		    case "Level15":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level15");
			break;
		    case "Level16":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level16");
			break;
		    case "Level17":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level17");
			break;
		    case "Level18":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level18");
			break;
		    case "Level19":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level19");
			break;
		   
		    case "Level20":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadLevel ("Level20");
			break;
		
			
		}
	}
	
}
