using UnityEngine;

/// <summary>
/// Background music and one-shot sounds.
/// </summary>
public static class AudioUtil
{
	/// <summary>
	/// Starts the music of the object tagged SoundBackground when the music switch is on.
	/// </summary>
	public static void PlayBackgroundMusic()
	{
		GameObject music = GameObject.FindGameObjectWithTag(Constant.TAG_SOUND_BACKGROUND);
		if (music != null && GameSettings.MusicSwitch > 0 && !music.audio.isPlaying)
		{
			music.audio.Play();
		}
	}

	public static void PlaySoundEffect(AudioClip clip)
	{
		if (clip != null)
		{
			AudioManager.instance.Play(clip.name);
		}
	}
}
