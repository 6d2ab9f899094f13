/*
 * While a Player-tagged collider is inside this trigger, ParkingTrigger.Isouter_ButtomCollider is
 * true; leaving clears it.
 */
using UnityEngine;

public class Parking_Buttom : MonoBehaviour {

public void OnTriggerEnter(Collider other)
	
	{
			if(other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_ButtomCollider = true;
			}
		
	}
	
	
	public void OnTriggerExit(Collider other)
	{
			if(other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_ButtomCollider = false;	
			}	
	}

}
