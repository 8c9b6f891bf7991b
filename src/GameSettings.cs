/*
 * Keeps the player's settings and progress in static fields that mirror PlayerPrefs keys. LoadData
 * fills every cached field from its key once, and each property setter writes the new value back
 * under that key, so getters read memory while setters persist. Tutorial ids, the rating flag and
 * the per-level, per-chapter, per-car and per-paint flags skip the cache and go straight to
 * PlayerPrefs. Currency counters are cached as strings and parsed on every read, with add and
 * subtract helpers built on the properties. Call LoadData before reading cached properties; until
 * then their fields hold 0 or null.
 */
using System;
using UnityEngine;


public class GameSettings
{
    /// <summary>
    /// Values are stored as their int casts, and DEFAULT is an alias of STANDARD, so the default
    /// view is stored as 1.
    /// </summary>
    public enum DriveViewEnum
    {
        STANDARD = 1,

        OVERLOOK = 0,

        DEFAULT = STANDARD
    }

    /// <summary>
    /// DEFAULT aliases KEY, so key control is 1 and gravity control is 0; the ControlWay getter
    /// relies on GRAVITY being 0.
    /// </summary>
    public enum ControlWayEnum
    {
        KEY = 1,

        GRAVITY = 0,

        DEFAULT = KEY
    }

    /// <summary>
    /// Used as the default for several on/off settings in LoadData, where DEFAULT equals ON, so
    /// those settings start at 1.
    /// </summary>
    public enum SwitchEnum
    {
        ON = 1,

        OFF = 0,

        DEFAULT = ON
    }

    /// <summary>
    /// DEFAULT equals ON (1). LoadData uses it as the first-pay default and OFF (0) as the pay-way
    /// default.
    /// </summary>
    public enum PayWayEnum
    {
        ON = 1,

        OFF = 0,

        DEFAULT = ON
    }

    /// <summary>
    /// Fallback for the last sign-in time when no value has been stored yet.
    /// </summary>
    public const string ZERO_TIME = "01/01/2000 00:00:00";
    public const string GP_URL = "https://play.google.com/store/apps/details?id=com.racing.car.crash.turbo";
    /// <summary>
    /// Set true at the end of LoadData, after which later LoadData calls do nothing.
    /// </summary>
    public static bool isLoaded = false;
    //重力感应
    private static bool gravitySensorEnable = false;

    /// <summary>
    /// Held only in memory, never persisted. It starts false, CheckGravitySensor sets it, and the
    /// ControlWay getter reads it.
    /// </summary>
    public static bool GravitySensorEnable
    {
        get { return GameSettings.gravitySensorEnable; }
        set { GameSettings.gravitySensorEnable = value; }
    }

    //protocol version
    private static int protocolVer = 1002;

    private static int loginDayCount = 0;

    /// <summary>
    /// Like most properties here, the setter updates the cached field and then writes it under its
    /// key, while the getter only returns the field. LoadData falls back to
    /// Constant.LOGIN_DAY_COUNT_MAX when no value is stored.
    /// </summary>
    public static int LoginDayCount
    {
        get { return loginDayCount; }
        set
        {
            loginDayCount = value;
            PlayerPrefs.SetInt("login_day_count", loginDayCount);
        }
    }

    private static int avatarIndex = 0;

    public static int AvatarIndex
    {
        get { return avatarIndex; }
        set
        {
            avatarIndex = value;
            PlayerPrefs.SetInt("avatar_index", avatarIndex);
        }
    }
    //引导ID
    public static int TutorialId
    {
        // Read straight from PlayerPrefs on each access and defaults to 0 when the key is missing.
        get { return PlayerPrefs.GetInt("_TutorialId", 0); }
        set
        {
            PlayerPrefs.SetInt("_TutorialId", value);
        }
    }

    //引导获得新车ID
    public static int TutorialGetCarId
    {
        get { return PlayerPrefs.GetInt("_TutorialGetCarId", 0); }
        set
        {
            PlayerPrefs.SetInt("_TutorialGetCarId", value);
        }
    }

    //引导升级车ID
    public static int TutorialUpgradeCarId
    {
        // Unlike the other tutorial ids, this one defaults to -1 when the key is missing.
        get { return PlayerPrefs.GetInt("_TutorialUpgradeCarId", -1); }
        set
        {
            PlayerPrefs.SetInt("_TutorialUpgradeCarId", value);
        }
    }

    //每日签到自动提醒
    private static int dailyCheckinAutoAlert;

    public static int DailyCheckinAutoAlert
    {
        get { return dailyCheckinAutoAlert; }
        set
        {
            dailyCheckinAutoAlert = value;
            PlayerPrefs.SetInt("daily_checkin_auto_alert", dailyCheckinAutoAlert);
        }
    }

    //首次支付礼盒
    private static int firstPay;

    /// <summary>
    /// LoadData defaults this to PayWayEnum.DEFAULT (1), and FinishFirstPay sets it to -1.
    /// </summary>
    public static int FirstPay
    {
        get { return firstPay; }
        set
        {
            firstPay = value;
            PlayerPrefs.SetInt("first_pay", firstPay);
        }
    }

    //首次打开游戏
    private static int isFirstGame;

    public static int IsFirstGame
    {
        get { return isFirstGame; }
        set
        {
            isFirstGame = value;
            PlayerPrefs.SetInt("is_first_game", isFirstGame);
        }
    }

    //首次充值
    private static int isCharged;

    /// <summary>
    /// Starts at -1 when nothing is stored, and Charged moves it to 1.
    /// </summary>
    public static int IsCharged
    {
        get { return isCharged; }
        set
        {
            isCharged = value;
            PlayerPrefs.SetInt("is_charged", isCharged);
        }
    }

    //当前小车ID
    private static int mainCarId;

    public static int MainCarId
    {
        get { return mainCarId; }
        set
        {
            mainCarId = value;
            PlayerPrefs.SetInt("main_car_id", mainCarId);
        }
    }

    //payment way
    private static int payWay;

    public static int PayWay
    {
        get { return payWay; }
        set
        {
            payWay = value;
            PlayerPrefs.SetInt("pay_way", payWay);
        }
    }

    //控制方式
    private static int controlWay;

    public static int ControlWay
    {
        // If the sensor is not enabled and the stored mode is GRAVITY (0), the getter switches it
        // to KEY (1) and persists the change. Because the next read already sees KEY, the write
        // happens once. GravitySensorEnable starts false, so CheckGravitySensor should run before
        // the first read, or a stored gravity choice is replaced.
        get
        {
            //当控制方式为重力感应，但设备不支持重力感应时
            if (!GravitySensorEnable)
            {
                //只保存一次
                if (controlWay == (int)ControlWayEnum.GRAVITY)
                {
                    controlWay = (int)ControlWayEnum.KEY;
                    PlayerPrefs.SetInt("control_way", controlWay);
                }
            }
            return controlWay;
        }
        set
        {
            controlWay = value;
            PlayerPrefs.SetInt("control_way", controlWay);
        }
    }

    //视角模式
    private static int driveView;

    public static int DriveView
    {
        get { return driveView; }
        set
        {
            driveView = value;
            PlayerPrefs.SetInt("drive_view", driveView);
        }
    }

    //音乐开关
    private static int musicSwitch;

    public static int MusicSwitch
    {
        get { return musicSwitch; }
        set
        {
            musicSwitch = value;
            PlayerPrefs.SetInt("music_switch", musicSwitch);
        }
    }

    //音效开关
    private static int soundSwitch;

    public static int SoundSwitch
    {
        get { return soundSwitch; }
        set
        {
            soundSwitch = value;
            PlayerPrefs.SetInt("sound_switch", soundSwitch);
        }
    }


    private static int fluencySwitch;

    public static int FluencySwitch
    {
        get { return fluencySwitch; }
        set
        {
            fluencySwitch = value;
            PlayerPrefs.SetInt("fluency_switch", fluencySwitch);
        }
    }


    //游戏币
    private static string countCoin;

    /// <summary>
    /// Parses the cached decimal string on every read, so reading before LoadData fills countCoin
    /// makes int.Parse throw. The setter stores value.ToString() under count_coin, and with no
    /// stored value LoadData starts at 10000.
    /// </summary>
    public static int CountCoin
    {
        get { return int.Parse(countCoin); }
        set
        {
            countCoin = value.ToString();
            PlayerPrefs.SetString("count_coin", countCoin);
        }
    }

    //氮气
    private static string countN2O;

    /// <summary>
    /// Same string-backed scheme as CountCoin, stored under count_n2o. LoadData defaults it to 5.
    /// </summary>
    public static int CountN2O
    {
        get { return int.Parse(countN2O); }
        set
        {
            countN2O = value.ToString();
            PlayerPrefs.SetString("count_n2o", countN2O);
        }
    }

    //金币（经验币）
    private static string countEXPCoin;

    /// <summary>
    /// Same string-backed scheme, stored under count_EXP_coin. LoadData defaults it to 0.
    /// </summary>
    public static int CountEXPCoin
    {
        get { return int.Parse(countEXPCoin); }
        set
        {
            countEXPCoin = value.ToString();
            PlayerPrefs.SetString("count_EXP_coin", countEXPCoin);
        }
    }

    //玩家名字
    private static string heroName;

    /// <summary>
    /// Besides persisting, the setter passes the name to PlatformUtil.Instance.Push_SetUserName.
    /// LoadData assigns through this property, so that call also runs on each load.
    /// </summary>
    public static string HeroName
    {
        get { return heroName; }
        set
        {
            heroName = value;
            PlayerPrefs.SetString("hero_name", heroName);
            PlatformUtil.Instance.Push_SetUserName(HeroName);
        }
    }

    // 真实姓名 
    private static string realName;
    public static string RealName
    {
        get
        {
            return realName;
        }
        set
        {
            realName = value;
            PlayerPrefs.SetString("hero_real_name", realName);
        }
    }

    // 电话
    private static string phoneNumber;
    public static string PhoneNumber
    {
        get
        {
            return phoneNumber;
        }
        set
        {
            phoneNumber = value;
            PlayerPrefs.SetString("hero_phone_number", phoneNumber);
        }
    }

    // 是否记录真实姓名和电话
    private static int hasPopup;
    public static int HasPopup
    {
        get
        {
            return hasPopup;
        }
        set
        {
            hasPopup = value;
            PlayerPrefs.SetInt("hero_has_write", hasPopup);
        }
    }

    //玩家头像
    private static string heroHead;

    public static string HeroHead
    {
        get { return heroHead; }
        set
        {
            heroHead = value;
            PlayerPrefs.SetString("hero_head", heroHead);
        }
    }

    //手机型号
    private static string phoneModel;

    public static string PhoneModel
    {
        get { return phoneModel; }
        set
        {
            phoneModel = value;
            PlayerPrefs.SetString("phone_model", phoneModel);
        }
    }

    //留存时间
    private static string firstLaunchTime;

    /// <summary>
    /// LoadData reads this with a null default, so it stays null until a value has been set.
    /// </summary>
    public static string FirstLaunchTime
    {
        get { return firstLaunchTime; }
        set
        {
            firstLaunchTime = value;
            PlayerPrefs.SetString("first_launch_time", firstLaunchTime);
        }
    }

    //最近一次打开游戏的时间
    private static string launchTime;

    public static string LaunchTime
    {
        get { return launchTime; }
        set
        {
            launchTime = value;
            PlayerPrefs.SetString("launch_time", launchTime);
        }
    }

    //最近一次签到的时间
    private static string signInDataTime;

    /// <summary>
    /// Defaults to ZERO_TIME in LoadData when nothing is stored.
    /// </summary>
    public static string SignInDataTime
    {
        get { return signInDataTime; }
        set
        {
            signInDataTime = value;
            PlayerPrefs.SetString("signin_date_time", signInDataTime);
        }
    }

    //签到总次数
    private static int countSignIn;

    public static int CountSignIn
    {
        get { return countSignIn; }
        set
        {
            countSignIn = value;
            PlayerPrefs.SetInt("count_signin", countSignIn);
        }
    }

    //连续签到次数
    private static int countSigninContinue;

    public static int CountSigninContinue
    {
        get { return countSigninContinue; }
        set
        {
            countSigninContinue = value;
            PlayerPrefs.SetInt("count_signin_continue", countSigninContinue);
        }
    }

    //奖牌数量
    private static int countMedal;

    public static int CountMedal
    {
        get { return countMedal; }
        set
        {
            countMedal = value;
            PlayerPrefs.SetInt("count_medal", countMedal);
        }
    }


    //关卡页标
    public static int IndexLevelPage
    {
        // Pure alias of IndexNormalLevelPage, so both names read and write the same field and the
        // key index_level_page.
        get
        {
            return IndexNormalLevelPage;
        }
        set
        {
            IndexNormalLevelPage = value;
        }
    }

    //普通关卡页标
    private static int indexNormalLevelPage;

    public static int IndexNormalLevelPage
    {
        get { return indexNormalLevelPage; }
        set
        {
            indexNormalLevelPage = value;
            PlayerPrefs.SetInt("index_level_page", indexNormalLevelPage);
        }
    }
    // 考试页页标
    private static int indexExamPage;

    /// <summary>
    /// Persisted under index_exam_item, the same key LoadData reads back.
    /// </summary>
    public static int IndexExamPage
    {
        get
        {
            return indexExamPage;
        }
        set
        {
            indexExamPage = value;
            PlayerPrefs.SetInt("index_exam_item", indexExamPage);
        }
    }

    //关卡项标
    private static int indexLevelItem;

    public static int IndexLevelItem
    {
        get { return indexLevelItem; }
        set
        {
            indexLevelItem = value;
            PlayerPrefs.SetInt("index_level_item", indexLevelItem);
        }
    }

    //小车选择
    private static int indexCarItem;

    public static int IndexCarItem
    {
        get { return indexCarItem; }
        set
        {
            indexCarItem = value;
            PlayerPrefs.SetInt("index_car_item", indexCarItem);
        }
    }

    //竞赛关卡是否通过
    private static int anyRaceLevelPassed;

    public static int AnyRaceLevelPassed
    {
        get { return anyRaceLevelPassed; }
        set
        {
            anyRaceLevelPassed = value;
            PlayerPrefs.SetInt("any_race_level_passed", anyRaceLevelPassed);
        }
    }
    //当前最后一个竞赛关卡
    public static int maxRaceLevelPassed = 0;//应该在竞赛关卡解锁后+1

    /// <summary>
    /// The backing field is public, so writing it directly bypasses persistence. LoadData defaults
    /// it to the GID of the first LevelInfoData entry.
    /// </summary>
    public static int MaxRaceLevelPassed
    {
        get
        {
            return maxRaceLevelPassed;
        }
        set
        {
            maxRaceLevelPassed = value;
            PlayerPrefs.SetInt("max_race_level_passed", maxRaceLevelPassed);
        }
    }
    //是否有新章节解锁
    private static string chapterNew = null;
    /// <summary>
    /// Defaults to null in LoadData, and the setter hands whatever value it gets to SetString.
    /// </summary>
    public static string ChapterNew
    {
        get
        {
            return chapterNew;
        }
        set
        {
            chapterNew = value;
            PlayerPrefs.SetString("chapter_new", chapterNew);
        }
    }

    public static int IsRated
    {
        get
        {
            // Read directly from PlayerPrefs, so it is 0 when the key has never been written.
            return PlayerPrefs.GetInt("is_rated");//1代表评价过
        }
        set
        {
            PlayerPrefs.SetInt("is_rated", value);
        }
    }


    /// <summary>
    /// Read-only and never persisted, so it always returns the value set in the field initializer.
    /// </summary>
    public static int ProtocolVer
    {
        get
        {
            return protocolVer;
        }
    }

    //Load Data From PlayerPrefs
    public static void LoadData()
    {
        // The whole body runs once per isLoaded cycle. It fills every cached field from
        // PlayerPrefs with its default, then initializes the managers and sets the flag last.
        if (!isLoaded)
        {
            //********************************
            //设置参数

            //首次支付礼盒
            firstPay = PlayerPrefs.GetInt("first_pay", (int)PayWayEnum.DEFAULT);

            //payWay
            payWay = PlayerPrefs.GetInt("pay_way", (int)PayWayEnum.OFF);

            //每日签到自动提醒
            dailyCheckinAutoAlert = PlayerPrefs.GetInt("daily_checkin_auto_alert", (int)SwitchEnum.DEFAULT);

            //首次打开游戏
            isFirstGame = PlayerPrefs.GetInt("is_first_game", (int)SwitchEnum.ON);

            //是否充值
            isCharged = PlayerPrefs.GetInt("is_charged", -1);

            //控制方式
            controlWay = PlayerPrefs.GetInt("control_way", (int)ControlWayEnum.DEFAULT);

            //视角
            driveView = PlayerPrefs.GetInt("drive_view", (int)DriveViewEnum.DEFAULT);

            //音乐开关
            musicSwitch = PlayerPrefs.GetInt("music_switch", (int)SwitchEnum.DEFAULT);

            //音效开关
            soundSwitch = PlayerPrefs.GetInt("sound_switch", (int)SwitchEnum.DEFAULT);

            // Unlike music and sound, which default to ON, this switch defaults to 0.
            fluencySwitch = PlayerPrefs.GetInt("fluency_switch", 0);


            heroHead = PlayerPrefs.GetString("hero_head", "userHead01");
            //金币数量
            countCoin = PlayerPrefs.GetString("count_coin", 10000.ToString());

            countN2O = PlayerPrefs.GetString("count_n2o", 5.ToString());

            countEXPCoin = PlayerPrefs.GetString("count_EXP_coin", 0.ToString());

            // The fallback is computed on every load, even when a stored model exists.
            phoneModel = PlayerPrefs.GetString("phone_model", PlatformUtil.GetPhoneModel());

            //留存时间
            firstLaunchTime = PlayerPrefs.GetString("first_launch_time", null);

            //打开游戏时间
            launchTime = PlayerPrefs.GetString("launch_time", "0");

            //最近一次签到时间
            signInDataTime = PlayerPrefs.GetString("signin_date_time", ZERO_TIME);

            //总签到次数
            countSignIn = PlayerPrefs.GetInt("count_signin", 0);

            //连续签到次数
            countSigninContinue = PlayerPrefs.GetInt("count_signin_continue", 0);

            //奖牌数量
            countMedal = PlayerPrefs.GetInt("count_medal", 0);

            //竞赛关卡是否都已通过
            anyRaceLevelPassed = PlayerPrefs.GetInt("any_race_level_passed", -1);

            // Needs LevelInfoData.datas to hold at least one entry, because the default reads
            // index 0.
            maxRaceLevelPassed = PlayerPrefs.GetInt("max_race_level_passed", LevelInfoData.datas[0].GID);

            //从LevelInfoManager中获取当前关卡
            indexNormalLevelPage = LevelInfoManager.curLevelId / LevelView.LEVELS_PER_CHAPTER;
            // The normal level page is not restored from PlayerPrefs but derived by integer
            // division of curLevelId by LEVELS_PER_CHAPTER. For example, with 10 levels per
            // chapter, level 23 gives page 2. It is computed before LevelInfoManager.Init runs
            // below, so it uses curLevelId as it stands at this point.
            indexLevelItem = PlayerPrefs.GetInt("index_level_item", 0);
            indexExamPage = PlayerPrefs.GetInt("index_exam_item", 0);

            //是否有新章节解锁
            chapterNew = PlayerPrefs.GetString("chapter_new", null);

            indexCarItem = PlayerPrefs.GetInt("index_car_item", 0);

            // Assigned through the property rather than the field, so the loaded name is written
            // back and pushed to PlatformUtil.
            HeroName = PlayerPrefs.GetString("hero_name", PlatformUtil.Instance.Sys_GetModel());

            avatarIndex = PlayerPrefs.GetInt("avatar_index", 0);

            loginDayCount = PlayerPrefs.GetInt("login_day_count", Constant.LOGIN_DAY_COUNT_MAX);

            realName = PlayerPrefs.GetString("hero_real_name", null);
            phoneNumber = PlayerPrefs.GetString("hero_phone_number", null);
            hasPopup = PlayerPrefs.GetInt("hero_has_write", 0);

            // These managers are initialized only after all the cached fields above are filled, in
            // this order.
            ShopInfoManager.Init();

            LevelInfoManager.Init();

            CarInfoManager.Init();

            ArchiveInfoManager.Init();

            //网游试玩时间
            Constant.OnlineDemoTime = PlatformUtil.GetOnlineDemoTime();

            // Set last, so a throw earlier in the body leaves isLoaded false.
            isLoaded = true;
        }
    }
    //当前是否支持重力感应
    public static void CheckGravitySensor()
    {
        //排除已经判断过的情况
        if (!GameSettings.GravitySensorEnable)
        {
            //在Android设备上测试，
            //若ACCELEROMETER不存在，这个值为Vector(0, 0, 0);
            //若ACCELEROMETER存在，但设备静止，这个值为Vector(nan, nan, nan).
            //经验证Android部分手机上确实不存在的时候会返回Vector(0, 0, 0)

            if (Vector3.zero.Equals(Input.acceleration))
            {
                GameSettings.GravitySensorEnable = false;
            }
            else
            {
                GameSettings.GravitySensorEnable = true;
            }
        }
    }

    //完成首次充值
    public static void FinishFirstPay()
    {
        // -1 marks the first-pay gift as finished, as opposed to the default of 1.
        FirstPay = -1;
    }

    //标记充值
    public static void Charged()
    {
        // Only the unset value -1 moves to 1, so repeated calls and other stored values are left
        // unchanged.
        if (isCharged == -1)
        {
            IsCharged = 1;
        }
    }

    //金币加减
    public static void AddCountCoin(int count)
    {
        // Parses the cached string, adds, and writes back through CountCoin so the sum is
        // persisted. A negative count lowers the balance with no floor check.
        CountCoin = int.Parse(countCoin) + count;
    }

    public static bool SubCountCoin(int count)
    {
        // Succeeds only when the balance covers the cost. With a balance of 100, a cost of 150
        // returns false and changes nothing, and a cost of 100 leaves 0 and returns true.
        if (int.Parse(countCoin) >= count)
        {
            CountCoin = int.Parse(countCoin) - count;
            return true;
        }
        return false;
    }

    //氮气加减
    public static void AddCountN2O(int count)
    {
        // Same read, add and persist pattern as AddCountCoin, applied to nitro.
        CountN2O = int.Parse(countN2O) + count;
    }

    public static bool SubCountN2O(int count)
    {
        // Same rule as SubCountCoin: nitro is taken only if enough remains, and otherwise the call
        // returns false untouched.
        if (int.Parse(countN2O) >= count)
        {
            CountN2O = int.Parse(countN2O) - count;
            return true;
        }
        return false;
    }

    //EXP加减
    public static void AddCountEXPCoin(int count)
    {
        // Same pattern for EXP coins.
        CountEXPCoin = int.Parse(countEXPCoin) + count;
    }

    public static bool SubCountEXPCoin(int count)
    {
        // Same rule as SubCountCoin, applied to EXP coins.
        if (int.Parse(countEXPCoin) >= count)
        {
            CountEXPCoin = int.Parse(countEXPCoin) - count;
            return true;
        }
        return false;
    }

    //奖牌加减
    public static void AddCountMedal(int count)
    {
        // Adds to the field, then reassigns through the property only to persist the new total.
        countMedal += count;
        CountMedal = countMedal;
    }

    //考试页翻页相关
    public static void AddIndexExamPage()
    {
        // The increment goes through the property, so it is persisted even when the page wraps.
        // With 3 exam levels, page 2 becomes 3 and then wraps to 0.
        GameSettings.IndexExamPage++;
        if (GameSettings.IndexExamPage >= LevelInfoManager.GetExamChapter().LevelInfos.Count)
        {

            GameSettings.IndexExamPage = 0;
        }
    }

    public static void SubIndexExamPage()
    {
        // Going below 0 wraps to the last exam level. With 3 levels, page 0 becomes -1 and then 2.
        GameSettings.IndexExamPage--;
        if (GameSettings.IndexExamPage < 0)
        {

            GameSettings.IndexExamPage = LevelInfoManager.GetExamChapter().LevelInfos.Count - 1;
        }
    }

    //关卡页面翻页相关
    public static void AddIndexLevelPage()
    {

        // Cycles through 9 pages, 0 to 8, so page 8 becomes 9 and then 0.
        GameSettings.IndexLevelPage++;
        if (GameSettings.IndexLevelPage >= 9)
        {
            GameSettings.IndexLevelPage = 0;
        }
    }

    public static void SubIndexLevelPage()
    {
        GameSettings.IndexLevelPage--;
        // Page 0 becomes -1 and then wraps to 8.
        if (GameSettings.IndexLevelPage < 0)
        {
            GameSettings.IndexLevelPage = 9 - 1;
        }
    }

    //关卡是否new状态
    public static bool GetLevelNew(LevelInfo info)
    {
        // Flags use 1 and -1, with a missing key read as 1. Only -1 returns false, and any other
        // stored value counts as true.
        switch (PlayerPrefs.GetInt(Constant.GetKeyLevelNew(info.Id), 1))
        {
            case 1:
                return true;
            case -1:
                return false;
            default:
                return true;
        }
    }

    //关卡是否new状态解锁动画已播放
    public static bool GetLevelNewUnlock(LevelInfo info)
    {
        // Same encoding: only a stored -1 means the unlock animation is not pending.
        switch (PlayerPrefs.GetInt(Constant.GetKeyLevelNewUnlock(info.Id), 1))
        {
            case 1:
                return true;
            case -1:
                return false;
            default:
                return true;
        }
    }

    //SetLevelNewUnlock
    public static void SetLevelNewUnlock(LevelInfo info, bool truth)
    {
        // Writes the same 1 / -1 encoding that GetLevelNewUnlock reads.
        if (truth)
        {
            PlayerPrefs.SetInt(Constant.GetKeyLevelNewUnlock(info.Id), 1);
        }
        else
        {
            PlayerPrefs.SetInt(Constant.GetKeyLevelNewUnlock(info.Id), -1);
        }
    }

    //关卡是否锁定状态
    public static bool GetLevelLocked(LevelInfo info, string belongPre, bool isLockedPre)
    {
        // A level counts as locked unless its key holds -1, and a missing key counts as locked.
        switch (PlayerPrefs.GetInt(Constant.GetKeyLevelLocked(info.Id), 1))
        {
            case 1:
                return true;
            case -1:
                return false;
            default:
                return true;
        }
    }

    //章节是否已解锁
    public static bool GetChapterLocked(ChapterInfo info)
    {
        // A chapter is locked unless its key holds -1.
        switch (PlayerPrefs.GetInt(Constant.GetKeyChapterLocked(info.Id), 1))
        {
            case 1:
                return true;
            case -1:
                return false;
            default:
                return true;
        }
    }

    //小车皮肤Index
    public static int GetIndexCarPaint(CarInfo info)
    {
        // Paint index per car id, starting at 0 when the key is missing.
        return PlayerPrefs.GetInt(Constant.GetKeyCarPaintIndex(info.Id), 0);
    }

    public static void SetIndexCarPaint(CarInfo info, int index)
    {
        PlayerPrefs.SetInt(Constant.GetKeyCarPaintIndex(info.Id), index);
    }

    //小车是否锁定状态
    public static void SetCarLocked(CarInfo info, bool truth)
    {
        // Writes 1 for locked and -1 for unlocked, keyed by car id.
        if (truth)
        {
            PlayerPrefs.SetInt(Constant.GetKeyCarLocked(info.Id), 1);
        }
        else
        {
            PlayerPrefs.SetInt(Constant.GetKeyCarLocked(info.Id), -1);
        }
    }

    //解锁小车
    public static void UnlockCar(CarInfo info)
    {

        // Unlocking only writes -1 through SetCarLocked.
        GameSettings.SetCarLocked(info, false);
    }

    //皮肤样式是否锁定状态
    public static bool GetPaintLocked(PaintInfo info)
    {
        // A paint not marked IsLocked is unlocked without reading storage. Otherwise it is
        // unlocked only when its stored key holds -1.
        if (info.IsLocked)
        {
            switch (PlayerPrefs.GetInt(Constant.GetKeyCarPaintLocked(info.Id), 1))
            {
                case 1:
                    return true;
                case -1:
                    return false;
                default:
                    return true;
            }
        }
        else
        {
            return false;
        }
    }

    //关卡已完成次数
    public static int GetLevelPlayCount(int levelId)
    {
        // Starts at 0 when the level has no stored count.
        return PlayerPrefs.GetInt(Constant.GetKeyLevelPlayCount(levelId), 0);
    }

    /// <summary>
    /// 关卡次数计晰
    /// </summary>
    /// <returns>The level play count format.</returns>
    /// <param name="levelId">Level identifier.</param>
    public static string GetLevelPlayCountFormat(int levelId)
    {
        // Shows counts up to 5 as they are and buckets larger ones: 6 to 10 show 10, 11 to 30 show
        // 20, and above 30 show 30. For example, 7 plays show 10 and 25 plays show 20. A negative
        // stored count falls into the first branch unchanged.
        int count = GetLevelPlayCount(levelId);
        int fakeAmount = 0;
        if (count <= 5)
        {
            fakeAmount = count;
        }
        else if (count <= 10)
        {
            fakeAmount = 10;
        }
        else if (count <= 30)
        {
            fakeAmount = 20;
        }
        else
        {
            fakeAmount = 30;
        }
        return Utils.FormatDoubleDigit(fakeAmount);
    }

    public static void SetLevelPlayCount(int levelId, int count)
    {
        PlayerPrefs.SetInt(Constant.GetKeyLevelPlayCount(levelId), count);
    }


    public static void AddLevelPlayCount(int levelId)
    {
        // Read, add one, write. Two calls interleaved elsewhere would still each read the stored
        // value first.
        SetLevelPlayCount(levelId, GetLevelPlayCount(levelId) + 1);
    }

    //关卡首次完成，第一星
    public static int GetLevelFirstPass(int levelId)
    {
        // -1, also the default when the key is missing, means the level has not been passed yet.
        // SetLevelFirstPass writes 1 or -1.
        return PlayerPrefs.GetInt(Constant.GetKeyLevelFirstPass(levelId), -1);
    }


    public static void SetLevelFirstPass(int levelId, bool truth)
    {
        if (truth)
        {
            PlayerPrefs.SetInt(Constant.GetKeyLevelFirstPass(levelId), 1);
        }
        else
        {
            PlayerPrefs.SetInt(Constant.GetKeyLevelFirstPass(levelId), -1);
        }
    }





}
