/*
 * Drives the garage car screen, where the player views cars and moves to the paint or upgrade
 * panel. It also unlocks cars with coins or competitive coins, upgrades them, and leaves back to
 * the main view. A single instance is kept in a static field. Create instantiates the ViewCar
 * prefab the first time and reuses it after that, calling Init each time to hand over the shared
 * CommonController. Button delegates on CarView are wired in Awake to this class's handlers.
 * Purchase and upgrade results come back through BuyCarSuccess and UpgradeSuccess, which refresh
 * the view and advance the tutorial when it is on the matching step.
 */
using UnityEngine;

public class CarController : AbstractController
{
    private static CarController instance;
    private CarView carView;
    private CommonController commonController;

    public static CarController GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// On first creation, Awake runs inside Instantiate before Init. At that point commonController
    /// is still null when passed to SetNeededController.
    /// </summary>
    void Awake()
    {
        carView = GetComponent<CarView>();
        carView.SetNeededController(this,commonController);
        carView.delBack = Back;
        carView.delUpgrade = Upgrade;
        carView.delBuyCar = BuyCar;
        carView.delVideoCar = Btn_WatchVideo;
        carView.delBuyCarByEXPCoin = BuyCarByEXPCoin;
        carView.delToPaintPanel = Btn_ToPaintPanel;
        carView.delToUpgradePanel = Btn_ToUpgradePanel;
    }

    void Start()
    {
        if(commonController != null)
        commonController.EnableView();
    }

    /// <summary>
    /// Needs carView, so it must run after Awake. The widget's rotation is reset to the list pose
    /// on every call.
    /// </summary>
    public void Init(CommonController controller)
    {
        commonController = controller;
        if (commonController)
        {            
           
        }
        carView.carShowWidget = commonController.carShowWidget;
        carView.carShowWidget.SetRotationValue("carview1");
    }
      

    public void Btn_ToPaintPanel(GameObject button)
    {
        AudioManager.instance.PlayButtonOnClick();
        ToPanel(1);
    }

    public void Btn_ToUpgradePanel(GameObject button)
    {
        if (AdController.instance.tutorialMode != TutorialMode.over)
        {
            carView.ShowNextTutorial();
        }
        AudioManager.instance.PlayButtonOnClick();
        ToPanel(2);
    }

    /// <summary>
    /// 去向哪个面板1 改色面板 2 升级面板
    /// </summary>
    /// <param name="id"></param>
    public void ToPanel(int id)
    {
        switch (id)
        {
            case 1:
                carView.Type = PanelType.Paint;                
                carView.panelPaint.SetActive(true);
                carView.panelUpgrade.SetActive(false);
                carView.UpdateCar(CarInfoManager.GetCarInfoById(carView.GetSelectId()));
                break;
            case 2:
                carView.Type = PanelType.Upgrade;
                carView.panelPaint.SetActive(false);
                carView.panelUpgrade.SetActive(true);
                carView.UpdateCar(CarInfoManager.GetCarInfoById(carView.GetSelectId()));
                break;
        }
        // The animation widgets are addressed by fixed index. Back uses the same indices through
        // PanelType, so the two must stay in step.
        carView.animationWidget[3].Out();
        carView.animationWidget[2].In();
        carView.animationWidget[1].In();
        carView.carShowWidget.SetRotationValue("carview2");
    }

    void Update()
    {

    }

    void BackToMainView(GameObject obj)
    {
        
    }

    /// <summary>
    /// 使用经验币购买车辆
    /// </summary>
    public void BuyCar(GameObject button)
    {
        // UnlockCar is given BuyCarSuccess as its callback, and the result screen is refreshed
        // from there.
        CarInfoManager.GetCarInfoById(carView.GetSelectId()).UnlockCar(this,BuyCarSuccess);
    }

    /// <summary>
    /// 观看视频获取车辆
    /// </summary>
    /// <param name="button"></param>
    public void Btn_WatchVideo(GameObject button)
    {
        carView.Btn_VideoPanel(true);
    }

    /// <summary>
    /// 升级按钮装饰
    /// </summary>
    /// <param name="obj"></param>
    public void Upgrade(GameObject obj)
    {
        if (AdController.instance.tutorialMode != TutorialMode.over)
        {
            carView.ShowNextTutorial();
        }
            AudioManager.instance.PlayButtonOnClick();
            // A locked car cannot be upgraded: the toast shows localized string 104 and nothing
            // else happens. Cars with BUY_EXP upgrade with competitive coins, and all others with
            // regular coins.
            if(CarInfoManager.GetCarInfoById(carView.GetSelectId()).IsLocked){
                ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"),i18n.GetString(104));
                return;
            }
            if (CarInfoManager.GetCarInfoById(carView.GetSelectId()).BuyType == CarInfo.BUY_EXP)
            {
                CarInfoManager.GetCarInfoById(carView.GetSelectId()).UpgradeCarByEXPCoin(this, UpgradeSuccess);
            }
            else {
                CarInfoManager.GetCarInfoById(carView.GetSelectId()).UpgradeCarByCoin(this, UpgradeSuccess);
            }
    }


    /// <summary>
    /// 使用竞速币购买
    /// </summary>
    public void BuyCarByEXPCoin(GameObject button)
    {      
        // VideoTimesOrEXPCoin is the price here. Only if SubCountEXPCoin returns true is the car
        // unlocked at once and BuyCarSuccess run directly with null.
        if (GameSettings.SubCountEXPCoin(CarInfoManager.GetCarInfoById(carView.GetSelectId()).VideoTimesOrEXPCoin))
        {
            //购买车辆                          
            CarInfoManager.GetCarInfoById(carView.GetSelectId()).UnlockCarImmediately(BuyInfoModel.GetItem(CarInfoManager.GetCarInfoById(carView.GetSelectId()).BuyShopInfo.BuyInfo));
            BuyCarSuccess(null);
        }
        else
        {
            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"),"Insufficient competitive coins");
        }
    }

    public void BuyCarSuccess(GameObject obj)
    {
        //解锁车辆        
        CarInfoManager.ChangeCarById(carView.GetSelectId());
        carView.cars[carView.GetSelectId()].UpdatePrice();
        carView.cars[carView.GetSelectId()].UpdateLock();
        carView.SetUnlockParticle(true);
        // Invoke looks up the method by name, so renaming HideParticle stops the particles from
        // hiding. Both particle kinds hide one second later.
        Invoke("HideParticle",1);
        //刷新title里的数据
        carView.titleBar.UpdateData(null);
        carView.UpdateCarInfo(CarInfoManager.GetCurrentCarInfo());
        commonController.EnableView();
        // The tutorial's get-a-car step keeps the car got and moves on to the upgrade step.
        if (AdController.instance.tutorialMode == TutorialMode.modeGetCar)
        {
            GameSettings.TutorialGetCarId = carView.GetSelectId();
            AdController.instance.RefreshMode();
        }
    }

    public void UpgradeSuccess(GameObject obj)
    {        
        AudioManager.instance.PlayUpgradeCar();
        carView.SetUpgradeParticle(true);
        Invoke("HideParticle", 1);
        //刷新title内的数据        
        carView.titleBar.UpdateData(null);
        carView.UpdateCarInfo(CarInfoManager.GetCurrentCarInfo());
        commonController.EnableView();
        // The tutorial's upgrade step keeps the car upgraded, any car, and the tutorial is over.
        if (AdController.instance.tutorialMode == TutorialMode.modeUpgradeCar)
        {
            GameSettings.TutorialUpgradeCarId = carView.GetSelectId();
            AdController.instance.RefreshMode();
        }
    }

    public void HideParticle(){
        carView.SetUpgradeParticle(false);
        carView.SetUnlockParticle(false);
    }

    /// <summary>
    /// 退出返回
    /// </summary>
    public override void Back(GameObject button) {
        AudioManager.instance.PlayButtonOnClick();
        if(carView.titleBar.Btn_Back())
        {
            //不能购买的弹窗点击返回，刷新列表信息            
            carView.UpdateAllCarInfo();
            carView.UpdateCarInfo(CarInfoManager.GetCarInfoById(carView.GetSelectId()));            
            return;
        }

        if (carView.Type != PanelType.None)
        {
            if (AdController.instance.tutorialMode != TutorialMode.over)
            {
                carView.ShowNextTutorial();
            }
            if (carView.unlockCarByLevel.activeInHierarchy == true)
            {
                carView.unlockCarByLevel.SetActive(false);
            }            
            carView.animationWidget[(int)(PanelType.Paint + 1)].Out();
            carView.animationWidget[(int)(PanelType.Upgrade + 1)].Out();
            carView.animationWidget[(int)PanelType.None + 1].In();
            carView.Type = PanelType.None;
            carView.carShowWidget.SetRotationValue("carview1");
        }
        else
        {
            carView.animationWidget[(int)PanelType.None + 1].Out();
            carView.animationWidget[(int)PanelType.None].Out();
            if (carView.animationWidget != null && carView.animationWidget.Length > 0 )
                Invoke("BackInvoke",carView.animationWidget[(int)PanelType.None].time-0.2F>0? carView.animationWidget[(int)PanelType.None].time-0.2F : 0.1F);
            else
                Invoke("BackInvoke", 0.1F);
        }
    }

    protected void BackInvoke()
    {
        // Replaces the garage view with the main view, so it should run only after the out
        // animation has played.
        SceneConstant.ReplaceScene(this, SceneConstant.VIEW_GARAGE, SceneConstant.VIEW_MAIN);
    }

    public static void Create(CommonController commonController)
    {
        // When reused, the instance is resumed and reactivated after Init, so the view shows the
        // car state with the new controller.
        if (instance == null)
        {
            GameObject originCarPanel = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewCar"));
            instance = originCarPanel.GetComponent<CarController>();
            instance.Init(commonController);
        }
        else
        {
            instance.Init(commonController);
            instance.carView.Resume();
            instance.gameObject.SetActive(true);
        }
    }
}
