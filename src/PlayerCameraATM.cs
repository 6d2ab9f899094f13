/*
 * Follow camera like PlayerCamera, except that with followVelocity on, its yaw tracks the target's
 * horizontal direction of travel rather than its facing. Each frame it estimates velocity from the
 * target's change in position, smooths it and turns it into a yaw angle. Height, distance and
 * LookAt then work as in PlayerCamera, with the same delayed copy of _distance and _height.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera/3RDPerson Camera")]
public class PlayerCameraATM : MonoBehaviour { 
		
	public Transform target;
	private GameObject Player_2;

	public float distance = 15.0f;
	public float height = 5.0f;

	public static float _distance;
	public static float _height;

	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;

	public bool followVelocity = true;
	public float velocityDamping = 5.0f;

	private float wantedRotationAngle;
	private Vector3 lastPos = Vector3.zero;
	private Vector3 currentVelocity = Vector3.zero;
	public bool reset = true;
	
	public static bool changeTransform;
	private float holdTime;

	void Start()
	{
		holdTime = 8.0f;
		changeTransform = false;
		StartCoroutine (cameraValue ());
	}
	
	public IEnumerator cameraValue()
	{
		yield return new WaitForSeconds (0.2f);
		distance = _distance;
		height = _height;	
	}

	void Update () {
		if(!target)
			return;
		// Seeds the tracking on the first frame, or whenever reset is set again, from the current
		// position and facing. target.forward * 2 has magnitude 2, so it is already above the
		// threshold below.
		if(reset)
		{
			lastPos = target.position;
			wantedRotationAngle = target.eulerAngles.y;
			currentVelocity = target.forward * 2;
			reset = false;
		}
		// Units per second on the ground plane. The vertical part is dropped, so climbs and falls
		// do not turn the camera.
		Vector3 v = (target.position - lastPos) / Time.deltaTime;
		v.y = 0;
		// Below 1 unit per second the previous direction is kept, so a nearly stopped car does not
		// swing the camera. Atan2(x, z) measures yaw from +Z: travel of (1, 0, 0) gives 90
		// degrees.
		if(v.magnitude > 1) {
			currentVelocity = Vector3.Lerp(currentVelocity, v, velocityDamping * Time.deltaTime);
			wantedRotationAngle = Mathf.Atan2(currentVelocity.x, currentVelocity.z) * Mathf.Rad2Deg;
		}
		lastPos = target.position;
		
		// With followVelocity off, the target's own heading overrides the velocity-based yaw.
		if(!followVelocity)
		{
			wantedRotationAngle = target.transform.eulerAngles.y;
		}
		
		if(target)
		{
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;

			float currentHeight = transform.position.y;

			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			Quaternion currentRotation;
			currentRotation = Quaternion.Euler(0,currentRotationAngle,0);

			Vector3 pos;
			pos = target.position;
			pos -= currentRotation * Vector3.forward * distance;

			pos.y = currentHeight;
			 transform.position = pos;

			transform.LookAt(target);
		}
	}
}
