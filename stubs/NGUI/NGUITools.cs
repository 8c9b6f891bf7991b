// Stands in for NGUI (the UI library) on this machine: NGUITools.soundVolume, NGUI's global
// volume for the sounds it plays, kept in PlayerPrefs under "Sound" as NGUI does.
using UnityEngine;

public static class NGUITools
{
	static bool mLoaded = false;
	static float mGlobalVolume = 1f;

	public static float soundVolume
	{
		get
		{
			if (!mLoaded)
			{
				mLoaded = true;
				mGlobalVolume = PlayerPrefs.GetFloat("Sound", 1f);
			}
			return mGlobalVolume;
		}
		set
		{
			mLoaded = true;
			if (mGlobalVolume == value) return;
			mGlobalVolume = value;
			PlayerPrefs.SetFloat("Sound", value);
		}
	}
}
