/*
 * After 40 frames, tilts about the left axis at 10 degrees per second while the X angle stays 325
 * or above.
 */
using UnityEngine;

public class BarielRotation : MonoBehaviour {
	private int waitNumber = 40;


	void Start () {
	}
	

	void Update () {
		if (waitNumber != 0)
			waitNumber--;
		if (gameObject.transform.rotation.eulerAngles.x >= 325 && waitNumber == 0)
			gameObject.transform.Rotate(Vector3.left  * 10 * Time.deltaTime);
	}

}
