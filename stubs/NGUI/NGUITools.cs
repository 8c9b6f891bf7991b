// Stands in for NGUI (the UI library) on this machine: NGUITools.soundVolume, NGUI's global
// volume for the sounds it plays, kept in PlayerPrefs under "Sound" as NGUI does.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume
	{
		get { return PlayerPrefs.GetFloat("Sound", 1f); }
		set { PlayerPrefs.SetFloat("Sound", value); }
	}
}
