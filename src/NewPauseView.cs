/*
 * Pause menu view. Start binds the buttons to the delegates the controller set in Awake, sets
 * localized labels and calls Init. Init reads the stored sound and music switches and shows one of
 * each pair of on/off widgets. Clicking either widget of a pair flips that setting, swaps which
 * widget shows and stores the new value in GameSettings.
 */
using UnityEngine;

public class NewPauseView : AbstractView
{
	public GameObject panelRoot;

	public LabelButtonWidget btnResume;

	public LabelButtonWidget btnRestart;

	public LabelButtonWidget btnQuit;

	public LabelButtonWidget btnVideoCoin;

	public ImageButtonWidget widgetSoundOn;

	public ImageButtonWidget widgetSoundOff;

	public ImageButtonWidget widgetMusicOn;

	public ImageButtonWidget widgetMusicOff;

	public UILabel labelBackgroundMusic;

	public UILabel labelSound;

	public UILabel labelTitle;

	public UILabel labelBgMusicOnOn;

	public UILabel labelBgMusicOnOff;

	public UILabel labelBgMusicOffOn;

	public UILabel labelBgMusicOffOff;

	public UILabel labelSoundOnOn;

	public UILabel labelSoundOnOff;

	public UILabel labelSoundOffOn;

	public UILabel labelSoundOffOff;

	public UIEventListener.VoidDelegate delResume;

	public UIEventListener.VoidDelegate delRestart;

	public UIEventListener.VoidDelegate delQuit;

	private GameObject soundBackground;

	private bool bMusicOn = true;

	private bool bSoundOn = true;

	private void Start()
	{
		// Looks up the background music object by tag; MusicChange stops its audio only when it
		// was found.
		soundBackground = GameObject.FindGameObjectWithTag("SoundBackground");
		// These delegates are read here, so they must be set before Start; NewPauseController sets
		// them in its Awake.
		btnResume.SetDelegate(delResume);
		btnResume.SetLabel(121);
		btnRestart.SetDelegate(delRestart);
		btnRestart.SetLabel(123);
		btnQuit.SetDelegate(delQuit);
		btnQuit.SetLabel(122);
		btnVideoCoin.SetDelegate(Btn_VideoCoin);
		widgetMusicOn.SetDelegate(MusicChange);
		widgetMusicOff.SetDelegate(MusicChange);
		widgetSoundOn.SetDelegate(SoundChange);
		widgetSoundOff.SetDelegate(SoundChange);
		labelBackgroundMusic.text = i18n.GetString(258);
		labelSound.text = i18n.GetString(259);
		labelTitle.text = i18n.GetString(2);
		// Strings 264 and 265 go in the same places on both the on and off widgets of each pair,
		// so both states show the same pair of texts.
		labelBgMusicOnOn.text = i18n.GetString(264);
		labelBgMusicOnOff.text = i18n.GetString(265);
		labelBgMusicOffOn.text = i18n.GetString(264);
		labelBgMusicOffOff.text = i18n.GetString(265);
		labelSoundOnOn.text = i18n.GetString(264);
		labelSoundOnOff.text = i18n.GetString(265);
		labelSoundOffOn.text = i18n.GetString(264);
		labelSoundOffOff.text = i18n.GetString(265);
		Init();
	}

	public void Btn_VideoCoin(GameObject obj)
	{
	}

	private void Init()
	{
		int soundSwitch = GameSettings.SoundSwitch;
		// Any switch value above zero counts as on; zero or below counts as off.
		if (soundSwitch > 0)
		{
			bSoundOn = true;
		}
		else
		{
			bSoundOn = false;
		}
		int musicSwitch = GameSettings.MusicSwitch;
		if (musicSwitch > 0)
		{
			bMusicOn = true;
		}
		else
		{
			bMusicOn = false;
		}
		btnRestart.gameObject.SetActive(value: true);
		widgetMusicOn.gameObject.SetActive(bMusicOn);
		widgetMusicOff.gameObject.SetActive(!bMusicOn);
		widgetSoundOn.gameObject.SetActive(bSoundOn);
		widgetSoundOff.gameObject.SetActive(!bSoundOn);
	}

	private void MusicChange(GameObject obj)
	{
		// Calls SetIsPause(false) on the race UI, if one exists, before toggling.
		if (Object.FindObjectOfType<RaceUIBase>() != null)
		{
			Object.FindObjectOfType<RaceUIBase>().SetIsPause(isPause: false);
		}
		bMusicOn = !bMusicOn;
		widgetMusicOn.gameObject.SetActive(bMusicOn);
		widgetMusicOff.gameObject.SetActive(!bMusicOn);
		// Turning music on here only stores 1; turning it off also stops the background audio
		// source.
		if (bMusicOn)
		{
			GameSettings.MusicSwitch = 1;
		}
		else
		{
			if (null != soundBackground)
			{
				soundBackground.audio.Stop();
			}
			GameSettings.MusicSwitch = 0;
		}
	}

	private void SoundChange(GameObject obj)
	{
		if (Object.FindObjectOfType<RaceUIBase>() != null)
		{
			Object.FindObjectOfType<RaceUIBase>().SetIsPause(isPause: false);
		}
		bSoundOn = !bSoundOn;
		widgetSoundOn.gameObject.SetActive(bSoundOn);
		widgetSoundOff.gameObject.SetActive(!bSoundOn);
		if (bSoundOn)
		{
			// Sound is set through NGUITools.soundVolume, full or silent, and the switch is stored
			// to match.
			NGUITools.soundVolume = 1f;
			GameSettings.SoundSwitch = 1;
		}
		else
		{
			NGUITools.soundVolume = 0f;
			GameSettings.SoundSwitch = 0;
		}
	}
}
