/*
 * While a Player-tagged collider is inside this trigger, ParkingTrigger.Isouter_RightCollider is
 * true; leaving clears it.
 */
using UnityEngine;

public class Parking_Right : MonoBehaviour {
		
	public void OnTriggerEnter(Collider other)
	
	{
		
		if(other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_RightCollider = true;
	}
		
	}
	
	
	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_RightCollider = false;
		}	
	}
}
