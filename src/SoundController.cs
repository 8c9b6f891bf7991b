using UnityEngine;

/// <summary>
/// The race sounds of the player's car: music, engine, skid, tool sounds (pickups, crashes,
/// perfect drift), the nitro sounds and the countdown sounds. Effects play only while the sound
/// setting is on, the music only while the music setting is on.
/// </summary>
public class SoundController : MonoBehaviour
{
	public enum SoundType
	{
		AUDIO_CRASHCAR,
		AUDIO_CRASHROAD_Medium,
		AUDIO_CRASHROAD_Heavy,
		AUDIO_EATN2O,
		AUDIO_PERFECT
	}

	public float backgroundVolume = 1f;

	public AudioSource backgroundMusic;

	public AudioSource engineSound;

	public AudioSource skidSound;

	public AudioSource toolSound;

	public AudioSource crashSound;

	public AudioSource nitroTempSound;

	public AudioSource nitroBuySound;

	public AudioSource resumeSound;

	public AudioSource countDownSound;

	/// <summary>
	/// The last tool or crash sound played, and the nitro level sounding (0 none).
	/// </summary>
	[HideInInspector]
	public SoundType lastSound;
	[HideInInspector]
	public int nitroLevel;

	public void Setup(RaceResource res, WMCar car)
	{
		SetBackgroundMusicVol(backgroundVolume);
		SetEngineAudioVol(1f);
		if (GameSettings.MusicSwitch > 0)
		{
			backgroundMusic.Play();
		}
		PlayEffect(engineSound);
	}

	public void PlayCrash(SoundType type)
	{
		lastSound = type;
		PlayEffect(crashSound);
	}

	public void PlaySkid(bool state, float volume)
	{
		if (!state)
		{
			skidSound.Stop();
			return;
		}
		skidSound.volume = volume;
		if (!skidSound.isPlaying)
		{
			PlayEffect(skidSound);
		}
	}

	public void PlayToolSound(SoundType type)
	{
		lastSound = type;
		PlayEffect(toolSound);
	}

	public void StopToolSound()
	{
		toolSound.Stop();
	}

	public void PlayNitroTemp(int level)
	{
		nitroLevel = level;
		PlayEffect(nitroTempSound);
	}

	public void StopNitroTemp()
	{
		nitroLevel = 0;
		nitroTempSound.Stop();
	}

	public void StopNitroBuy()
	{
		nitroBuySound.Stop();
	}

	public void SetBackgroundMusicVol(float volume)
	{
		backgroundMusic.volume = volume;
	}

	public void SetEngineAudioVol(float volume)
	{
		engineSound.volume = volume;
	}

	public void PlayResumeSound()
	{
		PlayEffect(resumeSound);
	}

	public void StopResumeSound()
	{
		resumeSound.Stop();
	}

	public void Stop10SCountDown()
	{
		countDownSound.Stop();
	}

	private void PlayEffect(AudioSource source)
	{
		if (GameSettings.SoundSwitch > 0)
		{
			source.Play();
		}
	}
}
