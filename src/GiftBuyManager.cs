/*
 * Drives a gift-bag popup with two flows. Buying a paid gift goes through BuyInfoModel.Buy, with
 * GetGift as the success callback that grants coins, EXP and possibly a car. Watching a video ad
 * for one bag goes through GetReward, which grants amounts from AdController.instance.videoBag.
 * GetInterFaceId checks which view is active and tags both flows with a screen code. Both rewards
 * end in Btn_Cancel, which clears GiftShowManager.giftBagObj, may reopen the video bag on the car
 * model panel, and destroys the popup.
 */
using UnityEngine;

public class GiftBuyManager : MonoBehaviour {

    /// <summary>
    /// Index into ShopInfoData.datas. Ids 73, 74 and 75 are treated as paid gifts with extra car
    /// data, and Awake reads this, so it must be set beforehand.
    /// </summary>
    public int giftId;
    public GameObject[] bags;//礼包类型
    /// <summary>
    /// Chosen by ShowVideoBagById and left at 0 otherwise. It selects the ad type and the pair of
    /// entries read from videoBag.
    /// </summary>
    private int bagsId;//视频奖励类型
    /// <summary>
    /// For ids 73 to 75 this holds a car id at [0], plus a coin amount at [1] and an EXP amount at
    /// [2] paid instead when that car is already unlocked. It is null for other ids.
    /// </summary>
    private int[] carIdInfo;
    MainView mainView;
    void Awake()
    {
        carIdInfo = GetGiftCarId();
        if(giftId==73 || giftId==74 || giftId==75)
	    {
		    AudioManager.instance.PlayRMBGiftBag();
	    }
        else
		AudioManager.instance.PlayVideoGiftBag();
		// This line is outside the else, so mainView is looked up for every gift id.
		mainView=GameObject.FindObjectOfType<MainView>();
	  
		
    }
    int[] GetGiftCarId()
    {
        switch (giftId)
        {
            case 73: return GiftShowManager.instance.gift_More_1;
            case 74: return GiftShowManager.instance.gift_More_2;
            case 75: return GiftShowManager.instance.gift_More_3;
        }
        return null;
    }
    public void Btn_BuyGift()
    {
	    BuyInfo buyInfo = ShopInfoData.datas[giftId].BuyInfo;
	    int interFaceId=GetInterFaceId();
	    // 9999 is sent as the level id when the popup is opened from the main screen (code 2).
	    // Otherwise the selected level's id is sent.
	    int levelId=9999;
	    if(interFaceId!=2)
			levelId=LevelInfoManager.GetSelectedLevelInfo().Id;
        BuyInfoModel.Buy(buyInfo, interFaceId,levelId, null, GetGift, null, false);
    }
    //判断打开发礼包界面：2主界面，3车库界面，4考试界面，5关卡界面，8结算获胜，9结算失败
    public int GetInterFaceId()
    {
		// Views are checked in priority order: the result view first (8 for win, 9 for loss), then
		// main, car, exam and level. Anything else falls back to 2.
		if (GameObject.FindObjectOfType<NewResultView>() != null && GameObject.FindObjectOfType<NewResultView>().gameObject.activeInHierarchy)
		{
			if(GameObject.FindObjectOfType<NewResultView>().IsCurrentWin)
				return 8;
			else
				return 9;
		}
		else if(GameObject.FindObjectOfType<PanMainView>()!=null && GameObject.FindObjectOfType<PanMainView>().gameObject.activeInHierarchy)
			return 2;
		else if(GameObject.FindObjectOfType<CarView>()!=null&&GameObject.FindObjectOfType<CarView>().gameObject.activeInHierarchy)
			return 3;
		else if(GameObject.FindObjectOfType<ExamView>()!=null&&GameObject.FindObjectOfType<ExamView>().gameObject.activeInHierarchy)
			return 4;
		else if(GameObject.FindObjectOfType<LevelView>()!=null&&GameObject.FindObjectOfType<LevelView>().gameObject.activeInHierarchy)
			return 5;
		else 
			return 2;
    }
    public void Btn_Cancel()
    {
        // The popup reference is cleared before the video bag may be shown again on the car model
        // panel, then this object is destroyed.
        GiftShowManager.giftBagObj = null;
        if (GameObject.FindObjectOfType<NewBtnCarModelManager>() != null)
			GiftShowManager.instance.ShowVideoBag(GameObject.FindObjectOfType<NewBtnCarModelManager>().panelroot, -1);
        Destroy(gameObject);
    }
    public void GetGift(string msg)
    {
		Hidebutton();
        ShopInfo info = ShopInfoData.datas[giftId];
        info.IsGot = true;
		// Gifts 74 and 75 also store no_ads = 1.
		if(giftId==75 || giftId==74)
			PlayerPrefs.SetInt ("no_ads",1);
        GameSettings.AddCountCoin(info.GoodAmountOrId);
        GameSettings.AddCountEXPCoin(info.GoodAmountOrId2);
        // The car id must fall in 0 to CarInfoData._ID_MAX - 1. A car that is already unlocked is
        // paid as coins and EXP, and otherwise the car is unlocked.
        if(carIdInfo !=null && carIdInfo[0] >=0 && carIdInfo[0] < CarInfoData._ID_MAX)
        {
            if (CarInfoManager.GetCarInfoById(carIdInfo[0]).IsLocked == false)
            {
                GameSettings.AddCountCoin(carIdInfo[1]);
                GameSettings.AddCountEXPCoin(carIdInfo[2]);
            }
            else
            {
                CarInfoManager.GetCarInfoById(carIdInfo[0]).IsLocked = false;
            }
        }
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
		if(GameObject.FindObjectOfType<PanMainView>()!=null)
		{
			GameObject.FindObjectOfType<PanMainView>().UpdateCarInfo();
		}
        Btn_Cancel();

    }
    //对購買成功的禮包隱藏對應按鈕
    public void Hidebutton()
    {
		// Gift 73 hides the main view's first gift button. Gift 75 hides the second button plus
		// the win and lose gift buttons on the exam car view, each only if found.
		if(giftId==73 && mainView!=null)
		{
			mainView.btnGiftFirst.gameObject.SetActive(false);
		}
		if(giftId==75)
		{
			if(mainView!=null)
			{
				mainView.btnGiftSecond.gameObject.SetActive(false);
			}
			ShowCarModelInExam showData=null;
			showData=GameObject.FindObjectOfType<ShowCarModelInExam>();
			if(showData!=null)
			{
				showData.btnGiftWin.gameObject.SetActive(false);
				showData.btnGiftLose.gameObject.SetActive(false);
			}
				
		}
    }
    public void ShowVideoBagById(int id)
    {
        // An out-of-range id shows bag 0 but leaves bagsId at its previous value.
        if(bags!=null && id>=0 && id<bags.Length)
        {
            bagsId=id;
            bags[id].SetActive(true);
        }
        else
        {
            bags[0].SetActive(true);
        }
            
    }
    public void Btn_VideoBag()
    {
        AdTool.AdShowType showType=AdTool.AdShowType.VideoAd11;
        // bagsId 0, 1 and 2 map to VideoAd11, VideoAd12 and VideoAd13, and any other value keeps
        // VideoAd11.
        if(bagsId==0)
            showType = AdTool.AdShowType.VideoAd11;
        else if(bagsId==1)
            showType = AdTool.AdShowType.VideoAd12;
        else if(bagsId==2)
            showType = AdTool.AdShowType.VideoAd13;
        int interFaceId=GetInterFaceId();
        AdTool.ShowAdAndVideo(showType, interFaceId, GetReward,null);//打开視頻的位置（汽车界面，道中获胜，道中失败）
    }
    /// <summary>
    /// videoBag holds a coin and EXP pair per bag at indexes bagsId*2 and bagsId*2+1, so bag 1
    /// reads entries 2 and 3. The toast goes to the car model panel, else the result view's panel,
    /// else null, and the getGoods screen code follows the same choice. getGoods is skipped when
    /// isAndroidDebug is set.
    /// </summary>
    void GetReward()
    {
        //通知计费,开发参数
        GameSettings.AddCountCoin(AdController.instance.videoBag[bagsId*2]);
        GameSettings.AddCountEXPCoin(AdController.instance.videoBag[bagsId * 2+1]);

        RewardToastManager.toastItem.Clear();
        RewardToastManager.toastItem.Add(new reItem(rewardType.Coin, AdController.instance.videoBag[bagsId * 2], -1));
        RewardToastManager.toastItem.Add(new reItem(rewardType.EXPCoin, AdController.instance.videoBag[bagsId * 2+1], -1));
        if(GameObject.FindObjectOfType<NewBtnCarModelManager>() !=null)
        {
            RewardToastManager.RewardToast(GameObject.FindObjectOfType<NewBtnCarModelManager>().panelroot);
            // On the car model panel, a win reports screen code 8 and a loss code 9, together with
            // the selected level's id.
            if(GameObject.FindObjectOfType<NewBtnCarModelManager>().isWin)
            {
				if(!ControllerTool.Instance.isAndroidDebug){
					SwiftSDK.SwiftSDK.getGoods("Coin", AdController.instance.videoBag[bagsId * 2], 8,LevelInfoManager.GetSelectedLevelInfo().Id);
					SwiftSDK.SwiftSDK.getGoods("ExpCoin", AdController.instance.videoBag[bagsId * 2+1], 8,LevelInfoManager.GetSelectedLevelInfo().Id);
				}
            }
            else
            {
				if(!ControllerTool.Instance.isAndroidDebug){
					SwiftSDK.SwiftSDK.getGoods("Coin", AdController.instance.videoBag[bagsId * 2], 9,LevelInfoManager.GetSelectedLevelInfo().Id);
					SwiftSDK.SwiftSDK.getGoods("ExpCoin", AdController.instance.videoBag[bagsId * 2+1], 9,LevelInfoManager.GetSelectedLevelInfo().Id);
				}
            }
        }
		else if(GameObject.FindObjectOfType<NewResultView>() !=null)
		{
			RewardToastManager.RewardToast(GameObject.FindObjectOfType<NewResultView>().parentPan);
			if(!ControllerTool.Instance.isAndroidDebug){
				SwiftSDK.SwiftSDK.getGoods("Coin", AdController.instance.videoBag[bagsId * 2], GetInterFaceId(), 9999);
				SwiftSDK.SwiftSDK.getGoods("ExpCoin", AdController.instance.videoBag[bagsId * 2+1], GetInterFaceId(), 9999);
			}

		}
        else
        {
            RewardToastManager.RewardToast(null);
            if(!ControllerTool.Instance.isAndroidDebug){
					SwiftSDK.SwiftSDK.getGoods("Coin", AdController.instance.videoBag[bagsId * 2], 2,9999);
					SwiftSDK.SwiftSDK.getGoods("ExpCoin", AdController.instance.videoBag[bagsId * 2+1], 2,9999);
				}
        }
        // The title bar is refreshed before the popup closes itself.
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
        Btn_Cancel();
    }
}
