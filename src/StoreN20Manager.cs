/*
 * Runs the same free-video reward cycle and paid packs as the coin shop, for the N20 panel. Its
 * PlayerPrefs keys end in "_n20", so the two cooldowns run independently. Awake and ShowN20Store
 * reload the step and end time and refresh the buttons. WatchVideoNitro advances the step and
 * starts the cooldown after step 2, and Update redraws the countdown every frame.
 */
using UnityEngine;
using System;

public class StoreN20Manager : MonoBehaviour
{
    [Header("哪个界面，2车库，3段位，4关卡")]
    public int interFaceID;//哪个界面

    public GameObject N20Shop;
    public UILabel CoolTime;
    /// <summary>
    /// Reward step, 1 or 2, saved through the index property.
    /// </summary>
    int NitroIndex = 1;
    /// <summary>
    /// Cooldown end time as text; while it is empty the video is available.
    /// </summary>
    string NitroDate;
    public UIButton VideoButton;

    public GameObject Button_1;
    public GameObject Button_2;
    public GameObject Button_1_hide;
    public GameObject Button_2_hide;

    public int index
    {
        get
        {
            return NitroIndex;
        }
        set
        {
            NitroIndex = value;
            PlayerPrefs.SetInt("saveindex_n20", NitroIndex);
        }
    }
    public string date
    {
        get
        {
            return NitroDate;
        }
        set
        {
            NitroDate = value;
            PlayerPrefs.SetString("savedata_n20", NitroDate);
        }
    }

    void Awake()
    {
        InitFreeNitro();
    }

    void OnEnable()
    {
    }

    void InitFreeNitro()
    {
        NitroIndex = PlayerPrefs.GetInt("saveindex_n20", 1);
        NitroDate = PlayerPrefs.GetString("savedata_n20", string.Empty);
        UpdateVideoTimeAndButton();
    }

    public void ShowN20Store()
    {
        // Reloading on show re-reads the saved state and recomputes which buttons are visible,
        // including a cooldown that ended while the panel was hidden.
        N20Shop.SetActive(true);
        InitFreeNitro();
    }

    public void HideN20Store()
    {
        N20Shop.SetActive(false);
    }

    public void BuyNitro_1()
    {
        // The three nitro buttons map to entries 0, 1 and 2 of the N2O shop list, and interFaceID
        // goes with each purchase.
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[0].BuyInfo, interFaceID, 9999, null, BuySuccess);
    }

    public void BuyNitro_2()
    {
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[1].BuyInfo, interFaceID, 9999, null, BuySuccess);
    }

    public void BuyNitro_3()
    {
        BuyInfoModel.Buy(ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[2].BuyInfo, interFaceID, 9999, null, BuySuccess);
    }

    /// <summary>
    /// 购买成功回调
    /// </summary>
    public void BuySuccess(string msg)
    {
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
    }

    /// <summary>
    /// As the coin shop's WatchVideoCoin: step 1 plays VideoAd03, step 2 VideoAd04 and starts the
    /// cool time.
    /// </summary>
    public void WatchVideoNitro()
    {
        AdTool.ShowAdAndVideo(index == 1 ? AdTool.AdShowType.VideoAd03 : AdTool.AdShowType.VideoAd04, 9999, () =>
        {
            // GetRewards reads index, so it has to run before the increment.
            GetRewards();
            index = NitroIndex + 1;
            if (index > 2)
            {
                index = 1;
                ResetTime();
            }
            UpdateVideoTimeAndButton();
        });
    }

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
    /// Follows the same visibility rules as the coin shop: one step button at a time, and all
    /// hidden with placeholders shown while cooling down.
    /// </summary>
    void UpdateVideoTimeAndButton()
    {
        if (index == 1)
        {
            Button_1.SetActive(true);
            Button_2.SetActive(false);
            if (Button_1_hide != null)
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
            if (Button_1_hide != null)
            {
                Button_1_hide.SetActive(true);
                Button_2_hide.SetActive(true);
            }
            Button_1.SetActive(false);
            Button_2.SetActive(false);
        }
    }

    void ResetTime()
    {
        DateTime time = DateTime.Now.AddMinutes(AdController.instance.FreeVideoCoolTime);
        date = time.ToString();
    }

    /// <summary>
    /// True without a saved end time or once the end time has passed.
    /// </summary>
    bool CheckTime()
    {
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

    /// <summary>
    /// With 0 h 2 min 5 s left the label reads "00:02:05"; at "00:00:00" a refresh is scheduled one
    /// second later to re-enable the video button.
    /// </summary>
    string GetCoolTime(){
        var time = DateTime.Parse(date);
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
        if (s_hour == "00" && s_min == "00" && s_sec == "00")
        {
            Invoke("UpdateVideoTimeAndButton", 1.0f);
        }
        return text;
    }

    void GetRewards()
    {
        // Step 1 adds 2 through AddCountN2O and step 2 adds 3, with no toast or analytics; the
        // title bar refreshes for any step.
        switch (index)
        {
            case 1:
                GameSettings.AddCountN2O(2);
                break;
            case 2:
                GameSettings.AddCountN2O(3);
                break;
        }
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
    }
}
