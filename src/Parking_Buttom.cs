using UnityEngine;

/// <summary>
/// Bottom edge trigger: ParkingTrigger's bottom flag follows "Player"-tagged colliders entering and
/// leaving.
/// </summary>
public class Parking_Buttom : MonoBehaviour {

public void OnTriggerEnter(Collider ParkingArea)
	
	{
			if(ParkingArea.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_ButtomCollider = true;
			}
		
	}
	
	
	public void OnTriggerExit(Collider ParkingArea)
	{
			if(ParkingArea.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_ButtomCollider = false;	
			}	
	}

}
