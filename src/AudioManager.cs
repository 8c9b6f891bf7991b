using UnityEngine;

/// <summary>
/// The game's sound effects. A sound plays only while the sound switch is on; the last one played
/// is kept in lastSound (nothing sounds on this machine).
/// </summary>
public class AudioManager
{
	public static AudioManager instance = new AudioManager();

	public string lastSound;

	public void Play(string sound)
	{
		if (GameSettings.SoundSwitch > 0)
		{
			lastSound = sound;
		}
	}

	public void PlayButtonOnClick() { Play("ButtonOnClick"); }

	public void PlayUpgradeCar() { Play("UpgradeCar"); }

	public void PlayTheFinish() { Play("TheFinish"); }

	public void PlayRMBGiftBag() { Play("RMBGiftBag"); }

	public void PlayVideoGiftBag() { Play("VideoGiftBag"); }

	public void PlayAddCoin() { Play("AddCoin"); }

	public void PlayGetGoods() { Play("GetGoods"); }
}
