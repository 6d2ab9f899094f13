/*
 * Drives the level-select screen's tabs and navigation. Start applies saved sound volumes and
 * opens on the first group of levels. Each clicked button, identified by its object name, either
 * leaves for the vehicle-select scene or swaps which level panel is shown.
 */
using UnityEngine;
public class LevelselectScreenControl : MonoBehaviour {
	
	 public GameObject First10levelPanel;
	 public GameObject Second10levelPanel;
	
	private GameObject LevelMainButton1;
	private GameObject LevelMainButton2;
	
	
	
	void  Start (){
		MasterAudio.MasterVolumeLevel=PlayerPrefs.GetFloat("SFXvoulme");
		MasterAudio.PlaylistMasterVolume=PlayerPrefs.GetFloat("Musicvoulme");
		
		// The tab buttons are looked up by exact object name, including its spelling. The tab for
		// the visible panel is disabled so it cannot be reselected.
		LevelMainButton1=GameObject.Find("Frist10Level_Bttn");
		LevelMainButton2=GameObject.Find("Second10Level_Bttn");
		
		LevelMainButton1.GetComponent<UIButton>().isEnabled=false;
		LevelMainButton2.GetComponent<UIButton>().isEnabled=true;
		
		First10levelPanel.SetActiveRecursively(true);
		Second10levelPanel.SetActiveRecursively(false);
		
	}
		
	
	void OnClick()
	{
		
		switch( gameObject.name )
		{
		 case "Back_Bttn":
			MasterAudio.PlaySound("button");
			SMGameEnvironment.Instance.SceneManager.LoadScreen ("VehicleSelect");
			break;
		  case "Drive_Bttn":
			MasterAudio.PlaySound("button");
			// Loads directly through Unity rather than through the scene manager that Back uses.
			Application.LoadLevel ("VehicleSelect");
			break;
			
		   case "Frist10Level_Bttn":
			MasterAudio.PlaySound("bttn_Click");
			LevelMainButton1.GetComponent<UIButton>().isEnabled=false;
			LevelMainButton2.GetComponent<UIButton>().isEnabled=true;
			First10levelPanel.SetActiveRecursively(true);
		    Second10levelPanel.SetActiveRecursively(false);
			break;
			
		    case "Second10Level_Bttn":
			MasterAudio.PlaySound("bttn_Click");
			LevelMainButton1.GetComponent<UIButton>().isEnabled=true;
			LevelMainButton2.GetComponent<UIButton>().isEnabled=false;
			First10levelPanel.SetActiveRecursively(false);
		    Second10levelPanel.SetActiveRecursively(true);
			break;
			
			
		}
	}
}
