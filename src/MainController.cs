/*
 * Drives the main menu scene. Awake wires MainView's button delegates to the menu actions, and
 * Start registers this controller and checks the daily sign-in. Static fields carry state across
 * scene reloads. isFirstIn limits the car preload, interstitial and Init to the first entry;
 * isShowed keeps the sign-in dialog from reopening until BackToMainView clears it; openGame asks
 * the next Awake for a gift popup. Unity runs every Awake before any Start for objects loaded
 * together, so the delegates set here are in place when MainView.Start binds them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainController : AbstractController
{
    private String sceneNameCurrent;

    /// <summary>
    /// Set from Constant.IsDeadTime in Awake. When true, no menu delegates are wired, the
    /// application quits, and Back goes to CancelDeadline.
    /// </summary>
    private bool isDead = false;

    [HideInInspector]
    public MainView mainView;

    private GiftDialogController giftController;

    /// <summary>
    /// True once the sign-in dialog has been shown; BackToMainView clears it.
    /// </summary>
    private static bool isShowed;

    /// <summary>
    /// When 1, the next Awake may show a gift popup, and it then resets the value to 0.
    /// </summary>
    public static int openGame = 0;

    /// <summary>
    /// True until the first CheckSignin. Awake reads it before Start calls CheckSignin, so the
    /// first Awake still sees true.
    /// </summary>
    private static bool isFirstIn = true ;

    void Awake()
    {
        mainView = GetComponent<MainView>();

        sceneNameCurrent = Application.loadedLevelName;

        isDead = Constant.IsDeadTime();

        if (!isDead)
        {
            mainView.delAbout = ShowAbout;
            mainView.delHelp = ShowHelp;
            mainView.delSetting = ShowSetting;
            mainView.delOffline = ShowOfflineMode;
            mainView.delQuit = Back;
            mainView.delShowGarage = ShowGarage;
            mainView.delService = ShowService;
            mainView.delExam = ShowExamMode;
            if (PlatformUtil.NeedShowMoreGames())
                mainView.delMoreGame = ShowMoreGames;

            mainView.btnArchive.SetDelegate(ShowArchive);
            mainView.btnUserInfo.SetDelegate(ShowAvatar);
            mainView.drawerAvatar.btnClose.SetDelegate(HideAvatar);
            mainView.drawerAvatar.delupdate = UpdateUserInfo;
            mainView.delAwardRank = ShowAwardRank;

            // Each gift button is shown only while its shop entry (73 or 75) is not yet got. Entry
            // 75 opens popup 3, which matches ShowGift's index + 1 mapping.
            ShopInfo gift1 = ShopInfoData.datas[73];
            if (!gift1.IsGot)
            {
                mainView.btnGiftFirst.gameObject.SetActive(true);
                mainView.btnGiftFirst.SetDelegate(ShowGiftFirst);
                mainView.btnGiftFirst.SetLabel(gift1.GoodNameId);
            }
            else
            {
                mainView.btnGiftFirst.gameObject.SetActive(false);
            }
            ShopInfo gift2 = ShopInfoData.datas[75];
            if (!gift2.IsGot)
            {
                mainView.btnGiftSecond.gameObject.SetActive(true);
                mainView.btnGiftSecond.SetDelegate(ShowGiftFirst_2);
                mainView.btnGiftSecond.SetLabel(gift2.GoodNameId);
            }
            else
            {
                mainView.btnGiftSecond.gameObject.SetActive(false);
            }
            mainView.delOnline = ShowOnline;
            mainView.delRate = RateGame;
        }
        else
        {
            Application.Quit();
        }

        if (isFirstIn)
        {
            // On the first entry only, a view car of the current car is created far from the scene
            // origin, at x = -1000000.
            CarFacotry.CreateViewCar(CarInfoManager.GetCurrentCarInfo().Alias, new Vector3(-1000000, 0, 0), Quaternion.identity);
            PlatformUtil.Instance.QX_ShowInterstitial("home");
        }
        if (MainController.openGame == 1 )
        {
            // Same sign-in condition as CheckSignin. When the sign-in dialog is due, the gift
            // popup is skipped, and the request is cleared either way. If SignInDataTime does not
            // parse, DateTime.Parse throws.
            if ((System.DateTime.Now.Date- System.DateTime.Parse(GameSettings.SignInDataTime)).Days >0 && !MainController.isShowed && GameSettings.LoginDayCount > 0)
            {
                MainController.openGame = 0;
            }
            else
            {
                ShowGift();

                MainController.openGame = 0;

            }
        }
    }

    /// <summary>
    /// Offers the first unclaimed gift among shop entries 73 to 75, starting from the stored
    /// "GiftId_" value and wrapping with % 3. With a stored 1 it checks entries 74, 75 and 73. If
    /// 74 is unclaimed, it shows popup 2 and stores 2, so the next call starts after it. When all
    /// three are got, nothing is shown and the stored value stays.
    /// </summary>
    public void ShowGift()
    {
        int giftId = PlayerPrefs.GetInt("GiftId_", 0);
        for (int i = 0; i < 3; i++)
        {
            int index = (giftId + i) % 3;
            ShopInfo gift = ShopInfoData.datas[index + 73];
            if (!gift.IsGot)
            {
                GiftShowManager.instance.ShowGiftPopup(index + 1, null);
                PlayerPrefs.SetInt("GiftId_", index + 1);
                break;
            }
        }
    }
    void Start()
    {
        PushView(this);

        UMengConstant.CheckFirstMainView();

        UMengConstant.CheckFirstVisitMainView();

        CheckSignin();

        OnlineController.Instance.UpdateAll();
    }

    void OnApplicationFocus(bool isFocus)
    {
        CheckSignin();
    }

    /// <summary>
    /// Called from Start and on every focus change. It changes a positive IsFirstGame to -1 and
    /// runs Init only on the first call. It shows the sign-in dialog when the stored date is a day
    /// or more before today (a date of yesterday gives Days = 1) and the login count is positive;
    /// isShowed then blocks repeats.
    /// </summary>
    private void CheckSignin() {

        if (GameSettings.IsFirstGame > 0)
        {
            GameSettings.IsFirstGame = -1;
        }
        if (isFirstIn)
        {
            isFirstIn = false;
            Init();
        }

        Debug.Log("get SignInDataTime");

        if ((DateTime.Now.Date - DateTime.Parse(GameSettings.SignInDataTime)).Days > 0 && !isShowed && GameSettings.LoginDayCount > 0)
        {
            SignInController.ShowSignIn(this, BackToMainView);

            isShowed = true;

            return;
        }
    }
    #region Controller Base
    public override void Back(GameObject button)
    {
        if (!isDead)
        {
            // The avatar drawer counts as open when its in-offset equals the anchor's current
            // pixel offset; Back then closes the drawer instead of exiting.
            if (mainView.panelAvatar.positionOffSetIn == mainView.drawerAvatar.gameObject.GetComponent<UIAnchor>().pixelOffset)
            {
                HideAvatar(null);
            }
            else
            {
                ExitGame();
            }
        }
        else
        {
            CancelDeadline(button);
        }
    }
    #endregion

    #region

    private void Init()
    {
        AudioUtil.PlayBackgroundMusic();
    }

    public override void Update()
    {
        base.Update();

        // Turns the gravity sensor setting on in the first frame where Input.acceleration is not
        // exactly zero; nothing here turns it off.
        if (!GameSettings.GravitySensorEnable)
        {
            Vector3 acceleration = new Vector3(0.0f, 0.0f, 0.0f);
            if (!acceleration.Equals(Input.acceleration))
            {
                GameSettings.GravitySensorEnable = true;
            }
        }
    }

    private void ExitGame()
    {
        // Exit is left to the platform when the payment SDK setting asks for it or when bit 4096
        // or bit 128 of the plugin ID is set. Otherwise a confirm dialog is shown, and its cancel
        // path is BackToMainView.
        int pyid=PlatformUtil.Instance.Pay_GetPluginID();
        if (PlatformUtil.Instance.Pay_getSettingSDKExit() || ((pyid & 4096) > 0) || ((pyid & 128) > 0))
        {
            PlatformUtil.ExitExtra();
            return;
        }
        ComponentConstant.CreateDialog(null, this, i18n.GetString(68), i18n.GetString(274), 
            ConfirmExit, BackToMainView);
    }

    private void ConfirmExit(GameObject button)
    {
        Application.Quit();
    }

    public void ConfirmDeadline(GameObject button)
    {
        ShowAbout(button);
    }

    public void CancelDeadline(GameObject button)
    {
        Application.Quit();
    }
    #endregion

    #region Show event

    public void UpdateUserInfo(GameObject obj)
    {
        mainView.btnUserInfo.SetFGImg("Avatar_" + GameSettings.AvatarIndex);

        mainView.btnUserInfo.SetLabel(GameSettings.HeroName);
    }

    /// <summary>
    /// Closes the archive dialog first, opens the avatar drawer, and rebinds the user info button
    /// to HideAvatar, so the same button toggles the drawer.
    /// </summary>
    private void ShowAvatar(GameObject btn)
    {
        UMengConstant.CheckFirstPersonalView();
        HideArchive(null);

        mainView.panelAvatar.In();

        mainView.btnUserInfo.SetDelegate(HideAvatar);
    }



    /// <summary>
    /// Reverse of ShowAvatar; Back and ShowArchive also call it with null.
    /// </summary>
    private void HideAvatar(GameObject btn)
    {
        mainView.panelAvatar.Out();

        mainView.btnUserInfo.SetDelegate(ShowAvatar);
    }

    private void ShowArchive(GameObject btn)
    {
        HideAvatar(null);
        UMengConstant.CheckFirstRankView();
        ComponentConstant.CreateArchiveDialog(mainView.panelMain, this, HideArchive);
    }

    private void HideArchive(GameObject btn)
    {
        ComponentConstant.RemoveDialogArchive();
    }

    private void ShowAbout(GameObject button)
    {
        // About, service and help screens are pushed with BackToMainView as their return callback,
        // which also clears isShowed.
        AbstractController controller = NewAboutController.Create(BackToMainView);

        PushView(controller);
    }

    private void ShowService(GameObject button)
    {
        AbstractController controller = NewHelpController.Create(BackToMainView);

        PushView(controller);
    }

    private void ShowHelp(GameObject button)
    {
        UMengConstant.CheckFirstHelpView();

        AbstractController controller = HelpController.Create(BackToMainView);

        PushView(controller);
    }

    private void ShowSetting(GameObject button)
    {
        NewSettingController.Create(BackToMainView, mainView.panelMain.transform);
    }

    private void ShowOfflineMode(GameObject button)
    {
        AudioUtil.PlaySoundEffect(mainView.soundContinue);

        UMengConstant.CheckFirstLevelView();
        UMengConstant.CheckFirstClickLevel();
        SceneConstant.ShowCommonScene(SceneConstant.VIEW_LEVEL);
    }

    private void ShowExamMode(GameObject button)
    {
        AudioUtil.PlaySoundEffect(mainView.soundContinue);

        // A locked paint on the current car is reset to paint 0 before exam mode opens. If a
        // PanMainView is found, it is updated to match.
        if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked)
        {
            CarInfoManager.GetCurrentCarInfo().ChangePaint(0);

            if (GameObject.FindObjectOfType<PanMainView>() != null)
            {
                GameObject.FindObjectOfType<PanMainView>().UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
            }
        }

        SceneConstant.ShowCommonScene(SceneConstant.VIEW_EXAM);
    }

    private void ShowGarage(GameObject button)
    {
        UMengConstant.CheckFirstGarageView();
        // Sets the garage entry statics and clears SceneConstant.isAwardRank, which
        // LoadingView.Start checks, before switching scene.
        PanMainController.entry = 0;
        PanMainController.modelid = 0;
        PanMainView.entry = 1;
        UMengConstant.CheckFirstClickCar();
        SceneConstant.isAwardRank = false;
        PanMainController.canShowAd = 1;
        SceneConstant.ShowCommonScene(SceneConstant.VIEW_MAIN);
    }

    private void ShowMoreGames(GameObject go)
    {
        PlatformUtil.ShowMoreGames();
    }

    private void ShowAwardRank(GameObject button)
    {
        AudioUtil.PlaySoundEffect(mainView.soundContinue);
        SceneConstant.ShowCommonScene(SceneConstant.VIEW_AWARD_RANK);
    }

    private void ShowGiftFirst(GameObject go)
    {
        GiftShowManager.instance.ShowGiftPopup(1, null);
    }

    private void ShowGiftFirst_2(GameObject go)
    {
        GiftShowManager.instance.ShowGiftPopup(3, null);
    }

    private void OnGiftGot(GameObject go)
    {
        // Hides the first gift button once shop entry 73 is marked got.
        ShopInfo gift = ShopInfoData.datas[73];
        if(gift.IsGot)
        {
            mainView.btnGiftFirst.gameObject.SetActive(false);
        }
    }

    private void HideGiftFirst(GameObject go)
    {
        if(giftController != null)
        {
            giftController.Remove();
            giftController = null;
        }
    }

    private void BackToMainView(GameObject obj)
    {
        MainController.isShowed = false;
    }

    private void RateGame(GameObject go)
    {
        PlatformUtil.Instance.Sys_Comment();
    }

    private void ShowOnline(GameObject go)
    {
        // The dialog text is formatted with 300, the same amount OnVideoClosed adds. Confirming
        // plays a video only if one is available.
        ComponentConstant.CreateDialog(null, this, i18n.GetString(45),
           String.Format(i18n.GetString(46), 300), OnVideoConfirm, null);
    }

    private void OnVideoConfirm(GameObject go)
    {
        if (PlatformUtil.Instance.QX_HasVideo())
            PlatformUtil.Instance.QX_ShowVideo();
    }

    public void OnVideoClosed(string msg)
    {
        Debug.Log("OnVideoClosed:" + msg);

        // Only the exact text "true" grants 300 coins; the online button is refreshed either way.
        if (msg.Equals("true"))
        {
            GameSettings.AddCountCoin(300);
        }
        mainView.UpdateBtnVideo();
    }
    #endregion
}
