/*
 * Runs the launch screen. Awake prepares the label text, the artwork, the sound and start-up
 * flags. Start computes screen scale ratios against a 1920 by 1080 reference, then either shows an
 * extra image for a set time or moves on at once. LoadNextScene loads saved data once, resets menu
 * entry state and opens either the tutorial race or the common scene.
 */
using UnityEngine;
using System.Collections;

public class Welcome : MonoBehaviour
{
    public AudioSource sound;
    public UILabel labelComp;
    public UITexture imageMore;
    public Texture2D imageMoreEn;
    public GameObject eight;
    public float time;

    private bool isLoaded = false;
    private float timeInterval = 1.1f;
    private float timeUpdate = 0;

    //自定义启动闪频
    void Awake()
    {
        Application.targetFrameRate = 50;
        // The label shows localized string 44; languages other than Chinese swap in the English
        // artwork.
        labelComp.text = i18n.GetString(44);
        if (i18n.CurrentLanguage!=(int)i18n.LanguageEnum.Chinese)
        {
            imageMore.material.mainTexture = imageMoreEn;
        }
        if (Payment.IsRIAChannel())
            RIA.instance.RequestWIFIPassport(null, null);

        // A stored sound_switch of 0 mutes the launch sound; a missing key counts as on.
        if(PlayerPrefs.GetInt("sound_switch",1)==0)
            sound.enabled=false;
        MainController.openGame = 1;
        GameSettings.CheckGravitySensor();
    }

    void Start()
    {
        GameSettings.CheckGravitySensor();
        UMengConstant.CheckFirstLaunch();
        // Compares the screen with 1920x1080: on a wider screen, such as 2400x1080, height scales
        // to 0.8; on a narrower one, such as 1024x768, width scales to 0.75. ratioChanged keeps
        // the factor that is not 1, or 1 at exactly that shape.
        if ((1080f / Screen.height) > (1920f / Screen.width))
        {
            Constant.ratioWidth = 1;
            Constant.ratioHeight = 1920f * Screen.height / (1080 * Screen.width);
            Constant.ratioChanged = Constant.ratioHeight;
        }
        else
        {
            Constant.ratioWidth = 1080f * Screen.width / (1920 * Screen.height);
            Constant.ratioHeight = 1;
            Constant.ratioChanged = Constant.ratioWidth;
        }

        // Only on iPhone with a Chinese system language is the eight object shown, for time
        // seconds, before loading.
        if (Application.platform == RuntimePlatform.IPhonePlayer && Application.systemLanguage==SystemLanguage.Chinese)
            StartCoroutine(ShowEight());
        else
            LoadNextScene();
    }

    public void LoadNextScene()
    {
        LoadData();
        PanMainController.entry = 0;
        PanMainController.modelid = 0;
        PanMainView.entry = 1;
        SceneConstant.isAwardRank = false;
        PanMainController.canShowAd = 1;
        
        if (AdController.instance.tutorialMode == TutorialMode.modeLevel)
        {
            StartTutorialGame();
        }
        else
        {
            SceneConstant.ShowCommonScene(1);
        }
    }

    protected void LoadData()
    {
        // isLoaded stops a second call on this component, such as a repeated LoadNextScene, from
        // loading the settings again.
        if (!isLoaded)
        {
            isLoaded = true;
            GameSettings.LoadData ();
        }
    }

    public void StartTutorialGame()
    {
        CarInfo ci = CarInfoManager.GetCarInfoById(AdController.instance.tutorialCarId);

        ci.ChangePaint(0);

        // The tutorial always runs level 66 with the tutorial car in its first paint.
        LevelInfoManager.SetSelectedLevelInfo(66);
        RaceGhostManager.currentLevelInfo = LevelInfoManager.GetLevelInfoByLevelId(66);
        VehicleInfo vi = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, ci);
        RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(RaceGhostManager.currentLevelInfo, vi), vi, 1, true);
    }
    
    private IEnumerator ShowEight()
    {
        eight.SetActive(true);
        yield return new WaitForSeconds(time);
        LoadNextScene();
    }

    public void Update()
    {
        // The gravity sensor check runs every frame, besides the calls in Awake and Start.
        GameSettings.CheckGravitySensor();
    }
}
