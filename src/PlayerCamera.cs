/*
 * Third-person follow camera. Each frame it eases its yaw toward the target's yaw and its height
 * toward the target's height plus height. It then sits distance units behind along that yaw and
 * looks at the target. Start's coroutine replaces distance and height with the static _distance
 * and _height after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera/3RDPerson Camera")]
public class PlayerCamera : MonoBehaviour { 
		
	public Transform target;
	
	public float distance = 15.0f;
	public float height = 5.0f;

     public static float _distance;
     public static float _height;
	
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;
	 
	void Start()
	{
		StartCoroutine (cameraValue ());
	}

	public IEnumerator cameraValue()
	{
		// Until this wait ends, the inspector values apply. Values put in the statics during scene
		// start are picked up afterwards.
		yield return new WaitForSeconds (0.2f);
		distance = _distance;
		height = _height;

	}
	
	void Update () {
		if(target)
		{
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			
			float currentHeight = transform.position.y;
			
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			Quaternion currentRotation;
			currentRotation = Quaternion.Euler(0,currentRotationAngle,0);
			
			Vector3 pos;
			pos = target.position;
			// Example: an eased yaw of 0 and a distance of 15 put the camera 15 units behind the
			// target along world -Z.
			pos -= currentRotation * Vector3.forward * distance;
			
			pos.y = currentHeight;
			 transform.position = pos;
			 
			transform.LookAt(target);
		}
	}
}
