// Stand-in for the MasterAudio sound kit: keeps the two volumes and prints each sound with the
// volume it would play at instead of playing it.
using UnityEngine;

public static class MasterAudio
{
	public static float MasterVolumeLevel = 1;
	public static float PlaylistMasterVolume = 1;

	public static void PlaySound(string sound) => Debug.Log("Sound " + sound + " at volume " + MasterVolumeLevel);
}
