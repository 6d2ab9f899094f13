/*
 * While a Player-tagged collider is inside this trigger, ParkingTrigger.Isouter_topCollider is
 * true; leaving clears it.
 */
using UnityEngine;

public class Parking_Top : MonoBehaviour {

	public void OnTriggerEnter(Collider other)
	
	{
		if(other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_topCollider = true;
	}
		
	}
	
	
	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_topCollider = false;
		}	
	}
}
