/*
 * Drives a shop panel that switches between a gift-bag page and a coin page, plus a two-step
 * free-video coin reward with a cooldown. CreateShop instantiates the prefab and calls Init, which
 * records the calling screen id and shows the requested page; that id is passed to analytics and
 * purchases. Awake loads the reward step and the cooldown end from PlayerPrefs. WatchVideoCoin
 * advances the step after each rewarded ad and starts the cooldown after step 2. Update redraws
 * the countdown label every frame, while UpdateVideoTimeAndButton picks the visible reward button
 * and enables or disables the video button.
 */
using UnityEngine;
using System;

public class StoreCoinManager : MonoBehaviour
{
    public enum showType
    {
        /// <summary>
        /// none has no case in ShowShopByType, so passing it leaves both pages as they were.
        /// </summary>
        none = 0,
        giftBag = 1,
        coin = 2,
    }
    [Header("哪个界面 2主界面，3车库，4段位，5关卡")]
    int interFaceID;//哪个界面，2主界面，3车库，4段位，5关卡

	public GameObject coinShop;
    public GameObject bagShop;

    public UILabel CoolTime;
    public UIButton VideoButton;
    /// <summary>
    /// Current free-video step, 1 or 2; every change made through the index property is saved under
    /// "saveindex".
    /// </summary>
    int CoinIndex = 1;
    /// <summary>
    /// Cooldown end time as text, written by ResetTime; while it is empty no cooldown has started
    /// and the video is available.
    /// </summary>
    string CoinDate;

    public GameObject Button_1;
    public GameObject Button_2;
    public GameObject Button_1_hide;
    public GameObject Button_2_hide;

    showType type;
    /// <summary>
    /// 初始化并打开指定类型的商店界面
    /// </summary>
    public void Init(showType ty, int faceId)
    {
        type = ty;
        interFaceID = faceId;
        ShowShopByType(ty);
    }

    public void ShowBagShop()
    {
        ShowShopByType(showType.giftBag);
    }

    public void ShowCoinShop()
    {
        ShowShopByType(showType.coin);
    }

    public void ShowShopByType(showType ty)
    {
        switch (ty)
        {
            case showType.giftBag:
                bagShop.SetActive(true);
                coinShop.SetActive(false);
                break;
            case showType.coin:
                bagShop.SetActive(false);
                coinShop.SetActive(true);
                break;
        }
    }

    

    public int index
    {
        get
        {
            return CoinIndex;
        }
        set
        {
            CoinIndex = value;
            // Saved on every assignment, including the value 3 that WatchVideoCoin sets and then
            // replaces with 1.
            PlayerPrefs.SetInt("saveindex", CoinIndex);
        }
    }
    public string date
    {
        get
        {
            return CoinDate;
        }
        set
        {
            CoinDate = value;
            PlayerPrefs.SetString("savedata", CoinDate);
        }
    }

    /// <summary>
    /// Loading in Awake means Update's first CheckTime already sees the stored end time.
    /// </summary>
    void Awake()
    {
        InitFreeCoin();
    }


    void OnEnable()
    {
      
    }

    void InitFreeCoin()
    {
        CoinIndex = PlayerPrefs.GetInt("saveindex", 1);
        CoinDate = PlayerPrefs.GetString("savedata", string.Empty);
        UpdateVideoTimeAndButton();
    }

    public void BuyBag_73()
    {
        // Analytics are skipped in the Android debug mode, but the popup opens in both cases; the
        // three gift-bag buttons differ only in name and popup number.
        if(!ControllerTool.Instance.isAndroidDebug)
            SwiftSDK.SwiftSDK.buttonClick("GiftBag1", interFaceID);
        GiftShowManager.instance.ShowGiftPopup(1);
    }
    public void BuyBag_74()
    {
        if (!ControllerTool.Instance.isAndroidDebug)
            SwiftSDK.SwiftSDK.buttonClick("GiftBag2", interFaceID);
        GiftShowManager.instance.ShowGiftPopup(2);
    }
    public void BuyBag_75()
    {
        if (!ControllerTool.Instance.isAndroidDebug)
            SwiftSDK.SwiftSDK.buttonClick("GiftBag3", interFaceID);
        GiftShowManager.instance.ShowGiftPopup(3);
    }

    public void BuyAdsFree()
    {
        // The ads-free product is entry 10 of the product list; only success does anything,
        // storing "no_ads" as 1, and the failure callback is empty.
        string productName = ControllerTool.Instance.productName[10].productName;
        PaymentTool.PurchaseProduct(productName,999,999, (_name) =>
        {
            PlayerPrefs.SetInt("no_ads", 1);
        },
       () =>
       {
       });
    }

 
    public void BuyCoin_1()
    {
        // BuyCoin_1 to BuyCoin_3 map to entries 0, 1 and 2 of the coin shop list, and BuySuccess
        // only refreshes the title bar.
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString())[0].BuyInfo, interFaceID, 9999, null, BuySuccess);
    }
    public void BuyCoin_2()
    {
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString())[1].BuyInfo, interFaceID, 9999, null, BuySuccess);
    }
    public void BuyCoin_3()
    {
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString())[2].BuyInfo, interFaceID, 9999, null, BuySuccess);
    }


    /// <summary>
    /// 购买成功回调
    /// </summary>
    public void BuySuccess(string msg)
    {

        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
    }

    /// <summary>
    /// No time check is made here; during cooldown it relies on UpdateVideoTimeAndButton having
    /// disabled VideoButton. Step 1 plays VideoAd03 and step 2 plays VideoAd04.
    /// </summary>
    public void WatchVideoCoin()
    {
        if (index == 1)
        {
            AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd03, 9999, () =>
            {
                // GetRewards must run before the step advances because it picks the amount from
                // the current index. Step 1 grants 1000 and moves to 2; step 2 grants 3000,
                // reaches 3, wraps to 1 and starts the cooldown.
                GetRewards();
                index = CoinIndex + 1;
                if (index > 2)
                {
                    index = 1;
                    ResetTime();
                }
                UpdateVideoTimeAndButton();
            });
        }
        else if (index == 2)
        {
            AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd04, 9999, () =>
            {
                GetRewards();
                index = CoinIndex + 1;
                if (index > 2)
                {
                    index = 1;
                    ResetTime();
                }
                UpdateVideoTimeAndButton();
            });
        }
    }

    /// <summary>
    /// Runs every frame, so the label shows the countdown only while CheckTime reports an
    /// unfinished cooldown.
    /// </summary>
    void Update()
    {
        if (CheckTime())
        {
            CoolTime.text = "Free";
        }
        else
        {
            CoolTime.text = GetCoolTime();
        }
    }

    /// <summary>
    /// Step 1 shows Button_1 and step 2 shows Button_2. During cooldown both are hidden, the hide
    /// placeholders appear instead, and VideoButton stops taking clicks. The placeholders are
    /// optional and are switched only when Button_1_hide is assigned.
    /// </summary>
    void UpdateVideoTimeAndButton()
    {
        if (index == 1)
        {
            Button_1.SetActive(true);
            Button_2.SetActive(false);
            if(Button_1_hide != null)
            {
                Button_1_hide.SetActive(false);
                Button_2_hide.SetActive(false);
            }
        }
        else
        {
            Button_1.SetActive(false);
            Button_2.SetActive(true);
            if (Button_1_hide != null)
            {
                Button_1_hide.SetActive(false);
                Button_2_hide.SetActive(false);
            }
        }
        if (CheckTime())
        {
            VideoButton.enabled = true;
        }
        else
        {
            VideoButton.enabled = false;
            Button_1.SetActive(false);
            Button_2.SetActive(false);
            if (Button_1_hide != null)
            {
                Button_1_hide.SetActive(true);
                Button_2_hide.SetActive(true);
            }
        }
        
    }

    void ResetTime()
    {
        // With FreeVideoCoolTime 30 at 12:00, the stored end is 12:30; the date setter saves it,
        // so the cooldown survives a restart.
        DateTime time = DateTime.Now.AddMinutes(AdController.instance.FreeVideoCoolTime);
        date = time.ToString();
    }

    bool CheckTime()
    {
        // Without a saved end time the reward is available; otherwise it becomes available once
        // the end time is now or earlier.
        if (date == string.Empty)
        {
            return true;
        }
        var endTime = DateTime.Parse(date);
        if (endTime.CompareTo(DateTime.Now) <= 0)
        {
            return true;
        }
        return false;
    }

    public string GetCoolTime()
    {
        var time = DateTime.Parse(date);
        // Formats the remaining time as zero-padded hours, minutes and seconds, so 1 h 5 min 9 s
        // left gives "01:05:09".
        TimeSpan left = time - DateTime.Now;
        float hour = left.Hours;
        float minute = left.Minutes;
        float second = left.Seconds;
        string s_hour = hour.ToString();
        string s_min = minute.ToString();
        string s_sec = second.ToString();

        if (hour >= 0 && hour < 10)
        {
            s_hour = "0" + hour.ToString();
        }
        if (minute >= 0 && minute < 10)
        {
            s_min = "0" + minute.ToString();
        }
        if (second >= 0 && second < 10)
        {
            s_sec = "0" + second.ToString();
        }
        string text = s_hour + ":" + s_min + ":" + s_sec;
        // At 00:00:00 the buttons are refreshed one second later, when CheckTime is true; Update
        // only changes the label, so this call is what brings the video button back.
        if (s_hour == "00" && s_min == "00" && s_sec == "00")
        {
            Invoke("UpdateVideoTimeAndButton", 1.0f);
        }
        return text;
    }

    void GetRewards()
    {
        // Step 1 grants 1000 coins and step 2 grants 3000. Each case clears the toast list so only
        // this reward is shown, and reports the amount to analytics outside the Android debug
        // mode. Other values grant nothing but still refresh the title bar.
        switch (index)
        {
            case 1:
                GameSettings.AddCountCoin(1000);
                RewardToastManager.toastItem.Clear();
                RewardToastManager.toastItem.Add(new reItem(rewardType.Coin, 1000, -1));
                RewardToastManager.RewardToast(null);
                if (!ControllerTool.Instance.isAndroidDebug)
                    SwiftSDK.SwiftSDK.getGoods("Coin", 1000, interFaceID);
                break;
            case 2:
                GameSettings.AddCountCoin(3000);
                RewardToastManager.toastItem.Clear();
                RewardToastManager.toastItem.Add(new reItem(rewardType.Coin, 3000, -1));
                RewardToastManager.RewardToast(null);
                if (!ControllerTool.Instance.isAndroidDebug)
                    SwiftSDK.SwiftSDK.getGoods("Coin", 3000, interFaceID);
                break;
            default:
                break;
        }
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
    }

    /// <summary>
    /// 创建商店，ty 为显示类型（礼包或金币界面），faceId 为所在界面
    /// </summary>
    public static GameObject CreateShop(GameObject root, showType ty,int faceId)
    {
        // Init runs right after instantiation, so the page and the screen id are set before the
        // shop is parented.
        GameObject store = Instantiate(Resources.Load("Prefab/Component/Shop")) as GameObject;
        store.GetComponent<StoreCoinManager>().Init(ty, faceId);
        if (faceId == 2)
        {
            store.GetComponent<UIPanel>().depth = 0;
        }
        // SetParent keeps the world transform, so local position and scale are reset afterwards to
        // place the shop at the root's origin and scale.
        store.transform.SetParent(root.transform);
        store.transform.localPosition = Vector3.zero;

        store.transform.localScale = Vector3.one;

        return store;
    }
}
