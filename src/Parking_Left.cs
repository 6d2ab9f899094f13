/*
 * While a Player-tagged collider is inside this trigger, ParkingTrigger.Isouter_LeftCollider is
 * true; leaving clears it.
 */
using UnityEngine;

public class Parking_Left : MonoBehaviour {

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_LeftCollider = true;
		}

	}

	
	public void OnTriggerExit(Collider other)
	{

		if(other.gameObject.tag == "Player") {
			ParkingTrigger.Isouter_LeftCollider = false;
		}	
	}
}
