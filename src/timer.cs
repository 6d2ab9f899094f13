using UnityEngine;

/// <summary>
/// The level clock. MasterPlayer.Start sets timeLeft; it runs down by game time while the round
/// runs, and at 0 the level's MasterPlayer times up.
/// </summary>
public class timer : MonoBehaviour {

	public static float timeLeft;

	void Update () {
		if (!MasterPlayer.GameStart || timeLeft <= 0)
			return;
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			timeLeft = 0;
			((MasterPlayer)FindObjectOfType (typeof(MasterPlayer))).Timeup ();
		}
	}
}
