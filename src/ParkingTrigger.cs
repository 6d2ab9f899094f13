/*
 * Detects the player's car entering the parking spot and finishes the level if the car stays
 * inside for two seconds. Leaving the trigger cancels the pending completion.
 */
using UnityEngine;
using System.Collections;

public class ParkingTrigger : MonoBehaviour {

	#region Variables

		/// <summary>
		/// These flags and parked are static, so every ParkingTrigger shares them and each one's
		/// Start resets them.
		/// </summary>
		public  static bool Isouter_topCollider;
		public  static bool Isouter_ButtomCollider;
		public  static bool Isouter_LeftCollider;
		public  static bool Isouter_RightCollider;
		public bool IsinnerCollider;
		public static GameObject PlayerCar;
		public static bool parked;
		private MasterPlayer masterPlayer;
		
	#endregion

	#region start + update

		// Use this for initialization
		void  Start (){
		
			IsinnerCollider=false;
			Isouter_topCollider = false;
			Isouter_ButtomCollider=false;
			Isouter_LeftCollider=false;
			Isouter_RightCollider=false;
			this.masterPlayer= (MasterPlayer) FindObjectOfType (typeof(MasterPlayer));
			parked=false;
		}
		



    #endregion


	#region TriggerFunctions

        public void OnTriggerEnter(Collider other)
        {
			
				if(other.gameObject.tag =="Player")
				{
					IsinnerCollider=true;
					// The collider may sit two levels below the car's body. Drag goes on the
					// grandparent's rigidbody when there is one, and otherwise on the parent's.
					if(other.gameObject.transform.parent.gameObject.transform.parent != null)
					{
						Debug.Log("true1");
						other.gameObject.transform.parent.gameObject.transform.parent.gameObject.rigidbody.drag=1;
					}
						
					else
					{
						Debug.Log("true2");
						other.gameObject.transform.parent.gameObject.rigidbody.drag=1;
					}
					parked=true;
					StartCoroutine(levelComplete());
				}
				
				
				
        }

        public void OnTriggerExit(Collider other)
        {
			
				if(other.gameObject.tag =="Player")
				{
					IsinnerCollider=false;
					// Stops the delayed levelComplete call started on entry.
					StopAllCoroutines();
					Debug.Log("carExit");
				}
				
				
        }
		
		
    #endregion
	
	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds(2f);
		masterPlayer.LeveComplete();	
	}
}
