/*
 * Reacts to the car's triggers and collisions and reports them to the scene's MasterPlayer.
 * Entering a Height_Limit trigger stores that object and its height in MasterPlayer's statics.
 * Hitting a Collision object vibrates the device and signals a hit; hitting an Enemy destroys it
 * and counts a kill. Either collision spawns one particle effect, which killSelf removes after a
 * delay.
 */
using UnityEngine;
using System.Collections;

public class CarGameplay : MonoBehaviour {

	public GameObject partical_prefab;
	public GameObject partical_prefab2;
	bool ispartical;
	bool ispartical2;
	GameObject particalobject;
	GameObject particalobject2;
	GameObject zombie;
	MasterPlayer masterPlayer;
	bool carActive;

	
	void Start(){
		masterPlayer = (MasterPlayer)FindObjectOfType (typeof(MasterPlayer));
		ispartical = false;
	}
	
	void Update(){
	}

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Height_Limit") {

			Debug.Log(collider.gameObject.transform.position.y);
			
			MasterPlayer.heightLimit = collider.gameObject.transform.position.y;
			MasterPlayer.respawnObject = collider.gameObject;
			}
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.tag == "Collision"){
			foreach (ContactPoint contact in collision.contacts) {
				// The flag lets only the first contact point spawn a particle. Clearing it after
				// the loop lets the next collision spawn again.
				if(ispartical == false)
				{
					particalobject = (GameObject)Instantiate (partical_prefab,contact.point,Quaternion.identity);
					killSelf(2.0f);
					ispartical=true;
					
				}
				
			}
			Handheld.Vibrate();
				masterPlayer.playerHit();
				    StartCoroutine(masterPlayer.collisioneffect());
				ispartical = false;
				
		}
		if(collision.gameObject.tag == "Enemy"){
			zombie = collision.gameObject;
			Destroy(zombie);
			masterPlayer.killedZombie++;
			foreach (ContactPoint contact in collision.contacts) {
				if(ispartical2 == false)
				{
					particalobject = (GameObject)Instantiate (partical_prefab2,contact.point,Quaternion.identity);
					killSelf(1.0f);
					ispartical2=true;
					
				}
				
			}
			ispartical2 = false;
		}
	}

public void killSelf(float timeKill)
	{
		StartCoroutine(killNow(timeKill));
	}

public IEnumerator killNow(float timeKill)
	{
		// The field is copied before waiting. StartCoroutine runs this up to the first yield at
		// once, so it grabs the object just spawned. A later spawn that overwrites particalobject
		// then does not change which object is destroyed.
		GameObject particle = particalobject;
		yield return new WaitForSeconds(timeKill);
		Destroy (particle);
		yield return new WaitForSeconds(0.5f);
	}
	
}
