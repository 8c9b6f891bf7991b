/*
 * Shows a settings panel with paired on/off buttons for sound, music, control mode, view and
 * payment way, and saves each toggle to GameSettings the moment it is pressed. Start wires the
 * close and confirm buttons to the caller-supplied delClose and wires each on/off pair to one
 * toggle handler. It then fills the labels from i18n and calls Init, which reads the stored
 * GameSettings values into the bool fields and shows only the button that matches each state. Each
 * handler flips its bool, swaps which button of the pair is visible and stores the new value.
 * delClose must be assigned before Start runs, because Start hands its current value to the
 * buttons.
 */
using UnityEngine;
using SwiftSDK;

public class NewSettingView : AbstractView
{
	// ui
	public ImageButtonWidget btnClose;
	public LabelButtonWidget btnConfirm;

	public UILabel labelSound;
	public LabelButtonWidget widgetSoundOn;
	public UILabel labelSoundOff;
	public LabelButtonWidget widgetSoundOff;
	public UILabel labelSoundOn;

	public UILabel labelMusic;
	public LabelButtonWidget widgetMusicOn;
	public UILabel labelMusicOff;
	public LabelButtonWidget widgetMusicOff;
	public UILabel labelMusicOn;

	public UILabel labelGravity;
	public LabelButtonWidget widgetGravityOn;
	public UILabel labelGravityOff;
	public LabelButtonWidget widgetGravityOff;
	public UILabel labelGravityOn;

	public UILabel labelSight;
	public LabelButtonWidget widgetFirstSightOn;
	public UILabel labelFirstSightOff;
	public LabelButtonWidget widgetFirstSightOff;
	public UILabel labelFirstSightOn;

	public UILabel labelPayway;
	public LabelButtonWidget widgetAlipayOn;
	public UILabel labelAlipayOff;
	public LabelButtonWidget widgetAlipayOff;
	public UILabel labelAlipayOn;

	public UILabel labelTitle;

	public SwitchScaleWidget panel;

	// 点击关闭按钮的委托
	public UIEventListener.VoidDelegate delClose;

	/// <summary>
	/// Found by tag in Start. It stays null when no object carries the SoundBackground tag, and
	/// MusicChange checks for that before touching its audio.
	/// </summary>
	private GameObject soundBackground;

	public GameObject widgetControll;
	public GameObject widgetSight;
	public GameObject widgetMusic;
	public GameObject widgetSound;
	public GameObject widgetPayway;

	public LabelButtonWidget restoreButton;

	// 控制setting是否需要打开
	private bool bMusicOn = true;
	private bool bSoundOn = true;
	private bool bGravityOn = true;
	private bool bFirstSightOn = true;
	private bool bAlipayOn = true;

	/// <summary>
	/// Init me.
	/// </summary>
	void Start()
	{
		soundBackground = GameObject.FindGameObjectWithTag ("SoundBackground");

		// restoreButton is optional and is only wired when it has been assigned.
		if (restoreButton != null) {
			restoreButton.SetDelegate (OnClickRestore);
		}

		// Close and confirm run the same delegate, so confirming only closes the panel; every
		// choice has already been saved by its toggle handler.
		btnClose.SetDelegate(delClose);
        btnConfirm.SetDelegate(delClose);

		// Both buttons of a pair share one handler, which ignores which button was clicked and
		// just flips the state. This works because only one of the two is active at a time.
		widgetMusicOn.SetDelegate(MusicChange);
		widgetMusicOff.SetDelegate(MusicChange);

		widgetSoundOn.SetDelegate(SoundChange);
		widgetSoundOff.SetDelegate(SoundChange);

		widgetGravityOn.SetDelegate(ControlChange);
		widgetGravityOff.SetDelegate(ControlChange);

		widgetFirstSightOn.SetDelegate(SightChange);
		widgetFirstSightOff.SetDelegate(SightChange);

		widgetAlipayOn.SetDelegate(PaywayChange);
		widgetAlipayOff.SetDelegate(PaywayChange);

		// ui
		labelTitle.text = i18n.GetString(255);

		labelSound.text = i18n.GetString(259);
		labelMusic.text = i18n.GetString(258);
		labelSight.text = i18n.GetString(257);
		labelGravity.text = i18n.GetString(256);
		labelPayway.text = i18n.GetString(266);

		// Each pair's text is set both on the button and on a separate UILabel, and sound and
		// music use the same on/off strings.
		widgetSoundOn.SetLabel(i18n.GetString(264));
		widgetSoundOff.SetLabel(i18n.GetString(265));
		labelSoundOn.text = i18n.GetString(264);
		labelSoundOff.text = i18n.GetString(265);

		widgetMusicOn.SetLabel(i18n.GetString(264));
		widgetMusicOff.SetLabel(i18n.GetString(265));
		labelMusicOn.text = i18n.GetString(264);
		labelMusicOff.text = i18n.GetString(265);

		widgetGravityOn.SetLabel(i18n.GetString(260));
		widgetGravityOff.SetLabel(i18n.GetString(261));
		labelGravityOn.text = i18n.GetString(260);
		labelGravityOff.text = i18n.GetString(261);

		widgetFirstSightOn.SetLabel(i18n.GetString(262));
		widgetFirstSightOff.SetLabel(i18n.GetString(263));

		// btn evt
		btnConfirm.SetLabel (i18n.GetString (3));

		Init ();

		// The payment-on label depends on Payment.current3rdPayID and stays the empty string for
		// any ID not listed below. Case 256 fills a format placeholder in its string with 8.7.
		string payLabel = string.Empty;
		switch (Payment.current3rdPayID) {
		case 1024:
			payLabel = i18n.GetString(272);
			break;
		case 256:
			payLabel = string.Format(i18n.GetString(267), 8.7f);
			break;
		case 512:
			payLabel = i18n.GetString(271);
			break;
		case 32768:
			payLabel = i18n.GetString(273);
			break;
		}
		widgetAlipayOn.SetLabel(payLabel);
		widgetAlipayOff.SetLabel(i18n.GetString(268));
		labelAlipayOn.text = payLabel;
		labelAlipayOff.text = i18n.GetString(268);
	}

	/// <summary>
	/// init ui
	/// </summary>
	private void Init()
	{
		// SoundSwitch and MusicSwitch count as on for any value above zero: 1 or 2 turn on, while
		// 0 or -1 turn off.
		int soundSwitch = GameSettings.SoundSwitch;
		if (soundSwitch > 0) {
			bSoundOn = true;
		}
		else {
			bSoundOn = false;
		}

		int musicSwitch = GameSettings.MusicSwitch;
		if (musicSwitch > 0) {
			bMusicOn = true;
		}
		else {
			bMusicOn = false;
		}

		// ControlWay and DriveView use the opposite sense: 0 means the On button is shown, and any
		// other value shows Off.
		int gravitySwitch = GameSettings.ControlWay;
		if (gravitySwitch == 0) {
			bGravityOn = true;
		}
		else {
			bGravityOn = false;
		}

		int firstSightSwitch = GameSettings.DriveView;
		if (firstSightSwitch == 0) {
			bFirstSightOn = true;
		}
		else {
			bFirstSightOn = false;
		}

		// PayWay counts as on only when it is exactly 1; 0, 2 or any other value is off.
		int paywaySwitch = GameSettings.PayWay;
		if (paywaySwitch == 1) {
			bAlipayOn = true;
		}
		else {
			bAlipayOn = false;
		}

		// disable alipay
		widgetPayway.SetActive (false);
		// disable switch payway, and resort
		if (!Payment.NeedChangePayWay ()) {
			// With the payment row hidden, the other rows have their local y lowered, music and
			// sound by 80 and sight and control by 40. Init is only called from Start, so this
			// shift is applied once on top of the prefab positions.
			widgetPayway.SetActive (false);
			widgetMusic.transform.localPosition -= new Vector3(0, 80, 0);
			widgetSound.transform.localPosition -= new Vector3(0, 80, 0);
			widgetSight.transform.localPosition -= new Vector3(0, 40, 0);
			widgetControll.transform.localPosition -= new Vector3(0, 40, 0);
		}
		// Exactly one button per pair is active: the visible one shows the current state, and
		// clicking it toggles to the other.
		widgetMusicOn.gameObject.SetActive(bMusicOn);
		widgetMusicOff.gameObject.SetActive(!bMusicOn);
		widgetSoundOn.gameObject.SetActive(bSoundOn);
		widgetSoundOff.gameObject.SetActive(!bSoundOn);

		widgetGravityOn.gameObject.SetActive(bGravityOn);
		widgetGravityOff.gameObject.SetActive(!bGravityOn);
		widgetFirstSightOn.gameObject.SetActive(bFirstSightOn);
		widgetFirstSightOff.gameObject.SetActive(!bFirstSightOn);

		widgetAlipayOn.gameObject.SetActive(bAlipayOn);
		widgetAlipayOff.gameObject.SetActive(!bAlipayOn);
	}


	/// <summary>
	/// Musics the change.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void MusicChange(GameObject obj)
	{
        AudioManager.instance.PlayButtonOnClick();

		// Turning music on re-enables the TweenVolume on the background object and restarts its
		// audio, while turning it off stops that audio. MusicSwitch is saved as 1 or 0 either way,
		// even when no background object was found.
		bMusicOn = !bMusicOn;
		widgetMusicOn.gameObject.SetActive(bMusicOn);
		widgetMusicOff.gameObject.SetActive(!bMusicOn);
		if (bMusicOn)
		{
			if (null != soundBackground)
			{
				//设置音频
				soundBackground.GetComponent<TweenVolume>().enabled = true;
				soundBackground.audio.Play();
			}
			GameSettings.MusicSwitch = 1;
		}
		else
		{
			if (null != soundBackground)
			{
				//设置音频
				soundBackground.audio.Stop();
			}
			GameSettings.MusicSwitch = 0;
		}
	}

	/// <summary>
	/// Sounds the change.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void SoundChange(GameObject obj)
	{
        AudioManager.instance.PlayButtonOnClick();

		// Sound effects go through NGUITools.soundVolume, set either to full or to silent.
		// SoundSwitch stores 1 or 0, which Init reads back as on for any positive value.
		bSoundOn = !bSoundOn;
		widgetSoundOn.gameObject.SetActive(bSoundOn);
		widgetSoundOff.gameObject.SetActive(!bSoundOn);
		if (bSoundOn)
		{
			NGUITools.soundVolume = 1.0f;
			GameSettings.SoundSwitch = 1;
		}else
		{
			NGUITools.soundVolume = 0;
			GameSettings.SoundSwitch = 0;
		}
	}
	
	/// <summary>
	/// Controls the change.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void ControlChange(GameObject obj)
	{
        AudioManager.instance.PlayButtonOnClick();

		// On is stored as ControlWay 0 and off as 1, matching Init's test for 0.
		bGravityOn = !bGravityOn;
		
		widgetGravityOn.gameObject.SetActive(bGravityOn);
		widgetGravityOff.gameObject.SetActive(!bGravityOn);
		
		if (bGravityOn)
			GameSettings.ControlWay = 0;
		else
			GameSettings.ControlWay = 1;
		
	}
	
	/// <summary>
	/// Sights the change.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void SightChange(GameObject obj)
	{
        AudioManager.instance.PlayButtonOnClick();

		// On is stored as DriveView 0 and off as 1, matching Init's test for 0.
		bFirstSightOn = !bFirstSightOn;
		
		widgetFirstSightOn.gameObject.SetActive(bFirstSightOn);
		widgetFirstSightOff.gameObject.SetActive(!bFirstSightOn);
		
		if (bFirstSightOn)
			GameSettings.DriveView = 0;
		else
			GameSettings.DriveView = 1;
	}

	/// <summary>
	/// Switching on activates the plugin for current3rdPayID and stores PayWay 1. Switching off
	/// reactivates ShopInfoManager.savedPayWay and stores 0. Only when current3rdPayID is 1024 is
	/// the pay channel also prepared or restored.
	/// </summary>
	private void PaywayChange(GameObject obj)
	{
		bAlipayOn = !bAlipayOn;
		
		widgetAlipayOn.gameObject.SetActive(bAlipayOn);
		widgetAlipayOff.gameObject.SetActive(!bAlipayOn);
		
		if (bAlipayOn) {
			Payment.SetActivePlugin(Payment.current3rdPayID);
			GameSettings.PayWay = 1;
			if (Payment.current3rdPayID == 1024) {
				ShopInfoManager.PreparePayChannel();
			}
		}
		else {
			Payment.SetActivePlugin(ShopInfoManager.savedPayWay);
			GameSettings.PayWay = 0;
			if (Payment.current3rdPayID == 1024) {
				ShopInfoManager.RestorePayChannel();
			}
		}
	}

	/// <summary>
	/// Starts a restore through SwiftSDK, then registers an empty callback under
	/// BuyInfoModel.restore with AdPayCallback.
	/// </summary>
	public void OnClickRestore(GameObject go)
	{
		Debug.Log ("restore");
		AudioManager.instance.PlayButtonOnClick ();
		SwiftSDK.SwiftSDK.doRestore();
		AdPayCallback.Instance.SetCallback (BuyInfoModel.restore, () => {});
	}
}
