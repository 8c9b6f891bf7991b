/*
 * Holds the main menu's buttons, panels, and the click delegates that MainController assigns in
 * Awake; Start binds them to the buttons. Start also sets labels and hides buttons based on
 * platform and user checks. A missing more-games delegate, a black-listed user, a channel ID
 * starting with "103" and a non-Chinese language each hide some buttons. The last lines of Start
 * hide award rank, archive and about in every case.
 */
using UnityEngine;

public class MainView : AbstractView {

	public LabelButtonWidget btnAbout;

	public LabelButtonWidget btnHelp;

	public LabelButtonWidget btnQuit;

	public LabelButtonWidget btnSetting;	

	public LabelButtonWidget btnService;

	public LabelButtonWidget btnGarage;

    public LabelButtonWidget btnExam;

	public LabelButtonWidget btnOffline;
	
    public LabelButtonWidget btnMoreGame;

    public LabelButtonWidget btnAwardRank;

    public LabelButtonWidget btnArchive;

    public LabelButtonWidget btnUserInfo;

    public LabelButtonWidget btnGiftFirst;

    public LabelButtonWidget btnGiftSecond;

    public LabelButtonWidget btnOnline;

    public LabelButtonWidget btnRate;

    public GameObject panelMain;

    public DrawerAnimationWidget panelAvatar;

    public DrawerAvatar drawerAvatar;

    public UIEventListener.VoidDelegate delAbout;

	public UIEventListener.VoidDelegate delHelp;

	public UIEventListener.VoidDelegate delQuit;

	public UIEventListener.VoidDelegate delSetting;

	public UIEventListener.VoidDelegate delOffline;

	public UIEventListener.VoidDelegate delShowGarage;

    public UIEventListener.VoidDelegate delExam;

	public UIEventListener.VoidDelegate delService;

	public UIEventListener.VoidDelegate delMoreGame;

	public UIEventListener.VoidDelegate delOnline;

	public UIEventListener.VoidDelegate delRate;

    public UIEventListener.VoidDelegate delAwardRank;

    public AudioClip soundContinue;

    public GameObject logoSmall2;

    public GameObject logoSmall;

    void Start()
    {
        btnSetting.SetDelegate(delSetting);
        btnHelp.SetDelegate(delHelp);
        btnQuit.SetDelegate(delQuit);
        btnGarage.SetDelegate(delShowGarage);
        btnOffline.SetDelegate(delOffline);
        btnService.SetDelegate(delService);

        btnSetting.SetLabel(255);

        btnExam.SetDelegate(delExam);
        btnExam.SetLabel(65);

        btnUserInfo.SetLabel(GameSettings.HeroName);
        btnUserInfo.SetFGImg("Avatar_" + GameSettings.AvatarIndex);

        // More games stays hidden when MainController assigned no delegate, which happens when
        // PlatformUtil.NeedShowMoreGames is false.
        if (delMoreGame == null)
        {
            btnMoreGame.gameObject.SetActive(false);
        }

        btnGiftFirst.SetLabel(507);


        btnMoreGame.SetDelegate(delMoreGame);

        btnRate.SetLabel(48);
        btnRate.SetDelegate(delRate);

        if (OnlineSettings.IsBlackUser())
        {
            btnOnline.gameObject.SetActive(false);

            btnAwardRank.gameObject.SetActive(false);
        }
        else
        {
            btnOnline.SetDelegate(delOnline);
            btnOnline.SetLabel(45);
            btnAwardRank.SetDelegate(delAwardRank);
            btnAwardRank.SetLabel(i18n.GetString(231));
        }

        if (Payment.GetWMChannelID().StartsWith("103"))
        {
            logoSmall2.SetActive(false);
        }
        // Outside Chinese, the online button's visibility is then set by video availability
        // through UpdateBtnVideo.
        if (i18n.CurrentLanguage != Language.CHINESE)
        {
            logoSmall.SetActive(false);
            logoSmall2.SetActive(false);
            btnService.gameObject.SetActive(false);
            btnAwardRank.gameObject.SetActive(false);
            UpdateBtnVideo();
        }
        // These lines run after every branch above, so award rank, archive and about always end
        // hidden.
        btnAwardRank.gameObject.SetActive(false);
        btnArchive.gameObject.SetActive(false);
        btnAbout.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the online button only while a video is available; MainController.OnVideoClosed calls
    /// this after each video.
    /// </summary>
    public void UpdateBtnVideo()
    {
        if (PlatformUtil.Instance.QX_HasVideo())
        {
            btnOnline.gameObject.SetActive(true);
            btnOnline.SetDelegate(delOnline);
        }
        else 
        {
            btnOnline.gameObject.SetActive(false);
        }
    }

    public void PlayBackgroundMusic()
    {
        GameObject soundBackgroundGameObject = GameObject.FindGameObjectWithTag("SoundBackground");
        if (null != soundBackgroundGameObject)
        {
            // MusicSwitch 1 starts the tagged background audio if it is idle, and 0 stops it if it
            // is playing. Other values, or no tagged object, do nothing.
            switch (GameSettings.MusicSwitch)
                {
                case 1:
                        if (!soundBackgroundGameObject.audio.isPlaying)
                        {
                            soundBackgroundGameObject.audio.Play();
                        }
                        break;

                    case 0:
                        if (soundBackgroundGameObject.audio.isPlaying)
                        {
                            soundBackgroundGameObject.audio.Stop();
                        }
                    break;
            }
        }
    }
}
