/*
 * Holds the game's shared constants along with a few pieces of static runtime state. These include
 * callback delegate shapes, scene and tag names, prefab paths, stored-value key strings, and
 * builders that append an id to a fixed prefix so each level, chapter, car or paint gets its own
 * key. ReplaceScene and ReplaceSceneWithLoading record the scene being left in sceneNameLast
 * before loading. The loading variant also parks the real destination in sceneName2Load and opens
 * the loading scene in its place. Assigning OnlineDemoTime sets isDemo and isRealPay together.
 */
using UnityEngine;
using System;
using fastJSON;

public static class Constant {


	/// <summary>
	/// Truth values are 1 and -1 rather than 1 and 0, so a zero or default value matches neither
	/// member.
	/// </summary>
	public enum TruthEnum{
		TRUE = 1,
		FALSE = -1,
	}
	
	// 匹赛质量类型
	public enum QualityLevelEnum{
		/// <summary>
		/// Members are numbered 0 to 5 from lowest to highest, in the same order as the names of
		/// Unity's default quality levels.
		/// </summary>
		Fastest = 0,
		Fast = 1,
		Simple = 2,
		Good = 3,
		Beautiful = 4,
		Fantastic = 5,
	}
	
	// 通过这样的形式来抽象对方法的使用，以此来取消一个专用类。
    public delegate void VoidVoidDelegate ();
	/// <summary>
	/// Names give the return type first and the parameter type second; for example,
	/// FloatIntDelegate takes an int and returns a float.
	/// </summary>
	public delegate void VoidIntDelegate (int i);
    public delegate void VoidStringDelegate (string s);
    public delegate void VoidBoolDelegate (bool b);
	public delegate float FloatVoidDelegate ();
	public delegate float FloatIntDelegate (int i);
    /// <summary>
    /// Carries a request, its response and an integer error code in a single callback.
    /// </summary>
    public delegate void VoidObjectDelegate (object request, object response, int error);

    // UI界面相关
    public const float designWidth = 1920; // 固定宽度
    /// <summary>
    /// Together with designWidth this fixes a 16:9 reference layout of 1920 by 1080.
    /// </summary>
    public const float designHeight = 1080; // 固定高度
	
	// 场景名称
	public const string SCENE_NAME_PRELOAD = "PreloadScene";
    public const string SCENE_NAME_COMMON = "CommonScene"; // 第一场景 - 通用场景，存有一些必要的脚本
	/// <summary>
	/// ReplaceSceneWithLoading always loads this scene first and leaves the real destination in
	/// SceneName2Load.
	/// </summary>
	public const string SCENE_NAME_LOADING = "LoadingScene";
    public const string SCENE_NAME_MAIN = "MainScene"; // 第二场景
	
	// 各个窗口节点的标签名称
	public const string TAG_CAMERA_BG = "CameraBG";
	
	public const string TAG_SOUND_BACKGROUND = "SoundBackground";
	public const string TAG_SOUND_EFFECT = "SoundEffect";
	
	public const string TAG_TITLE_BAR_INFO = "TitleBarInfo";
	
	public const string TAG_UI_ROOT = "UIRoot";
	public const string TAG_PANEL_ROOT = "PanelRoot";
    public const string TAG_VIEW_SIGN_IN = "ViewSignIn";
	public const string TAG_VIEW_ABOUT = "ViewAbout";
	public const string TAG_DIALOG_ALERT = "DialogAlert";
	public const string TAG_DIALOG_COMMON = "DialogCommon";
	public const string TAG_DIALOG_REPAIR = "DialogRepair";
    public const string TAG_DIALOG_SELL_CAR = "DialogSellCar";
	public const string TAG_DIALOG_SWEEP = "DialogSweep";
	public const string TAG_DIALOG_LOADING = "DialogLoading";
    public const string TAG_DIALOG_AD = "DialogAd";
	public const string TAG_DIALOG_ARCHIVE = "DialogArchive";
	public const string TAG_VIEW_HELP = "ViewHelp";
	public const string TAG_VIEW_SETTING = "ViewSetting";
	public const string TAG_VIEW_LEVEL_DETAIL = "ViewLevelDetail";
	public const string TAG_VIEW_PAUSE = "ViewPause";
	public const string TAG_VIEW_STORE = "ViewStore";
	public const string TAG_VIEW_ACTIVITY = "ViewActivity";
	public const string TAG_VIEW_PRECIOUS = "ViewPrecious";
	public const string TAG_VIEW_NEW_STORE = "ViewNewStore";
	public const string TAG_VIEW_FIRST_CONSUMPTION = "ViewFirstConsumption";
	public const string TAG_VIEW_VIP = "ViewVIP";
	public const string TAG_VIEW_GUIDE = "ViewGuide";
	public const string TAG_VIEW_RESULT_AFTER_LOSE = "ViewResultAfterLose";
    public const string TAG_VIEW_CAR_EQUIP = "ViewCarEquip";
	public const string TAG_ITEM_MASK = "ItemMask";
	public const string TAG_ITEM_GUIDE = "ItemGuide";
    public const string TAG_OBJ_PAY = "ObjPay";
    /// <summary>
    /// The stored tag value, NewDialogHint, differs from the constant's name, so search for objects
    /// by the value rather than by the name.
    /// </summary>
    public const string TAG_DIALOG_HINT = "NewDialogHint";
	
	// 各个用到的资源的路径名
    public const string RES_VIEW_LEVEL = "Prefab/View/ViewLevel";
    public const string RES_VIEW_EXAM = "Prefab/View/ViewExam";
    public const string RES_VIEW_CAR = "Prefab/View/ViewCar";
    public const string RES_VIEW_SIGN_IN = "Prefab/View/ViewSignIn";
    public const string RES_NEW_VIEW_ABOUT = "Prefab/View/NewViewAbout";
	public const string RES_NEW_VIEW_PAUSE = "Prefab/View/NewViewPause";
	public const string RES_VIEW_N2O_PAUSE = "Prefab/View/ViewN2OPause";
	public const string RES_NEW_VIEW_SETTING = "Prefab/View/NewViewSetting";
	/// <summary>
	/// Points at the NewViewResult prefab even though the constant's name has no NEW in it.
	/// </summary>
	public const string RES_VIEW_RESULT = "Prefab/View/NewViewResult";
	public const string RES_VIEW_HELP = "Prefab/View/ViewHelp";
	public const string RES_NEW_VIEW_HELP = "Prefab/View/NewViewHelp";
    public const string RES_VIEW_ONLINE = "Prefab/View/ViewOnline";
    public const string RES_VIEW_AWARD_RANK = "Prefab/View/ViewAwardRank";
    public const string RES_VIEW_AWARD_RANK_ONLINE = "Prefab/View/ViewAwardRankOnline";
    /// <summary>
    /// Unlike the other view paths, this one sits under Prefab/Race and its file name starts with
    /// an underscore.
    /// </summary>
    public const string RES_VIEW_TUTORIAL = "Prefab/Race/_RaceTutorial";

    public const string RES_DIALOG_COMMON = "Prefab/Component/DialogCommon";
	public const string RES_DIALOG_BUYWITHCOIN = "Prefab/Component/DialogBuyWithCoin";
	/// <summary>
	/// The prefab file is named DialogArchivement, not DialogArchive.
	/// </summary>
	public const string RES_DIALOG_ARCHIVE = "Prefab/Component/DialogArchivement";
	public const string RES_DIALOG_GIFT = "Prefab/Component/DialogGift";
	public const string RES_DIALOG_LOADING = "Prefab/Component/DialogLoading";
    public const string RES_DIALOG_RATE = "Prefab/Component/DialogRate";
    /// <summary>
    /// The constant says DIALOG_INPUT but the prefab is InputUserInfoCommon.
    /// </summary>
    public const string RES_DIALOG_INPUT = "Prefab/Component/InputUserInfoCommon";
    public const string RES_ITEM_SIGNIN = "Prefab/Component/ItemSignIn";
	public const string RES_ITEM_TITLE_BAR_INFO = "Prefab/Component/TitleBarInfo";
	public const string RES_ITEM_CHAPTER = "Prefab/Component/ItemChapter";
    public const string RES_ITEM_EXAM = "Prefab/Component/ItemExam";
    public const string RES_NEW_ITEM_LEVEL = "Prefab/Component/NewItemLevel";
    public const string RES_ITEM_AVATAR = "Prefab/Component/ItemAvatar";
	public const string RES_ITEM_AWARD = "Prefab/Component/ItemAward";
	public const string RES_ITEM_PAINT = "Prefab/Component/ItemPaint";
	public const string RES_ITEM_TOAST = "Prefab/Component/ItemToast";
	public const string RES_ITEM_NEW_STORE_GOODS_COIN = "Prefab/Component/ItemNewStoreGoodsCoin";
	public const string RES_ITEM_NEW_STORE_GOODS_N2O = "Prefab/Component/ItemNewStoreGoodsN2O";
    public const string RES_ITEM_ARCHIVEMENT = "Prefab/Component/ItemArchivement";
    public const string RES_ITEM_MARK_CORNER = "Prefab/Component/ItemMarkCorner";
    public const string RES_OBJ_PAY = "Prefab/Component/ObjPay";
    public const string RES_ITEM_AWARD_RANK = "Prefab/Component/ItemAwardRank";
	
	// 各个车辆的路径名
    public const string RES_BASE_CAR = "Prefab/Vehicles/";
	
	//--------------------------------------各个动画的名字
	public const string ANI_TOAST = "AniItemToast";
	
	//--------------------------------------持久化相关
	

	public const string KEY_DAILY_CHECKIN_AUTO_ALERT = "daily_checkin_auto_alert";
	public const string AVATAR_INDEX = "avatar_index";
	
	//--------------------------------------签到相关
	public const string LOGIN_DAY_COUNT = "login_day_count";
	/// <summary>
	/// The upper limit of 28 goes with the LOGIN_DAY_COUNT key above.
	/// </summary>
	public const int LOGIN_DAY_COUNT_MAX = 28;
	
	//--------------------------------------礼包相关
	public const string KEY_IS_GIFT_GOT = "is_gift_got";
	
	//--------------------------------------首充相关
	public const string KEY_FIRST_PAY = "first_pay";
	
	//--------------------------------------小伙伴是否第一次玩游戏相关keys
	public const string KEY_IS_FIRST_GAME = "is_first_game";
	
	//--------------------------------------充值引导
	public const string KEY_IS_CHARGED = "is_charged";
	
	//--------------------------------------小伙伴设置相关keys
	public const string KEY_CONTROL_WAY = "control_way";
	public const string KEY_PAY_WAY = "pay_way";
	public const string KEY_DRIVE_VIEW = "drive_view";
	public const string KEY_MUSIC_SWITCH = "music_switch";
	public const string KEY_SOUND_SWITCH = "sound_switch";
	public const string KEY_FLUENCY_SWITCH = "fluency_switch";
	
	//--------------------------------------小伙伴数据相关keys
	// 柠檬小伙伴
	public const string KEY_COUNT_COIN = "count_coin";
	// N2O小伙伴
	public const string KEY_COUNT_N2O = "count_n2o";
	
	// 玩家姓名
	public const string KEY_HERO_NAME = "hero_name";
	public const string KEY_HERO_REAL_NAME = "hero_real_name";
	public const string KEY_HERO_PHONE_NUMBER = "hero_phone_number";
	public const string KEY_HERO_HAS_WRITE = "hero_has_write";
	// 玩家头像
	public const string KEY_HERO_HEAD = "hero_head";
	// 手机型号
	public const string KEY_PHONE_MODEL = "phone_model";

	
	// 首次使用时间
	public const string KEY_FIRST_LAUNCH_TIME = "first_launch_time";
	// 上次使用时间
	public const string KEY_LAUNCH_TIME = "launch_time";
	
	// 上次签到时间
	public const string KEY_SIGNIN_DATE_TIME = "signin_date_time";
	// 已经签到次数
	public const string KEY_COUNT_SIGNIN = "count_signin";
	// 已经连续签到次数
	public const string KEY_COUNT_SIGNIN_CONTINUE = "count_signin_continue";
	
	// 已获得的勋章数量
	public const string KEY_COUNT_MEDAL = "count_medal";
	
	//已通关的最高关卡
	public const string KEY_ANY_RACE_LEVEL_PASSED = "any_race_level_passed";
	public const string KEY_MAX_RACE_LEVEL_PASSED = "max_race_level_passed";
	public const string KEY_INDEX_LEVEL_PAGE = "index_level_page";
    /// <summary>
    /// Normal levels and hell levels have separate page keys, so each list keeps its own stored
    /// page.
    /// </summary>
    public const string KEY_INDEX_HELL_LEVEL_PAGE = "index_hell_level_page";
	
	//已选中的关卡位置
	public const string KEY_INDEX_LEVEL_ITEM = "index_level_item";
    //已选中的证书位置
	public const string KEY_INDEX_EXAM_ITEM = "index_exam_item";
    //已选中的车包位置
    public const string KEY_INDEX_CAR_CLASS = "index_car_class";
	// 已选中的汽车位置
	public const string KEY_INDEX_CAR_ITEM = "index_car_item";
	
	// 已选择的车辆的id
	public const string KEY_MAIN_CAR_ID = "main_car_id";
	
	// 说明关卡章节是否是新解锁的一个key
	public const string KEY_CHAPTER_NEW = "chapter_new";
	
	public const string KEY_IS_DEAD = "is_dead";
	// 说明游戏是否是第一次开启的一个key
	public const string KEY_IS_FIRST_LAUNCH = "is_first_launch";
	// 说明是否是第一次玩支付宝
	public const string KEY_IS_FIRST_ALIAPY = "is_first_alipay";
	// 说明是否是第一次玩微信
	public const string KEY_IS_FIRST_WX = "is_first_weixin";
	
	//是否第一次进入主场景
	public const string KEY_IS_FIRST_MAIN_VIEW = "is_first_main_view";
    //是否是首次访问主界面
    public const string KEY_IS_FIRST_VISIT_MAIN_VIEW = "is_first_visit_main_view";
    //是否第一次关于页面
	public const string KEY_IS_FIRST_ABOUT_VIEW = "is_first_about_view";
	//是否第一次排行页面
	public const string KEY_IS_FIRST_RANK_VIEW = "is_first_rank_view";
	//是否第一次帮助页面
	public const string KEY_IS_FIRST_HELP_VIEW = "is_first_help_view";
	//是否第一次反馈页面
	public const string KEY_IS_FIRST_FEEDBACK_VIEW = "is_first_feedback_view";
	//是否第一次游戏设置页面
	public const string KEY_IS_FIRST_SETTING_VIEW = "is_first_setting_view";
    //是否是第一次点击关卡选择
    public const string KEY_IS_FIRST_CLICK_LEVEL = "is_first_click_level";
    //是否是第一次点击认证选择
    public const string KEY_IS_FIRST_CLICK_EXAM = "is_first_click_exam";
    //是否是第一次进入关卡按钮
    public const string KEY_IS_FIRST_INTO_LEVEL = "is_first_into_level";
    //是否是第一次点击车库选择
	public const string KEY_IS_FIRST_CLICK_CAR = "is_first_click_car";
	//是否是第一次进入车辆染色按钮
	public const string KEY_IS_FIRST_INTO_CAR = "is_first_into_car";
    //是否是第一次点击改装选择
    public const string KEY_IS_FIRST_CLICK_LOAD = "is_first_click_load";
	//是否是第一次进入改装按钮
	public const string KEY_IS_FIRST_INTO_LOAD = "is_first_into_load";
	//是否第一次进入车库的时候
	public const string KEY_IS_FIRST_GARAGE_VIEW = "is_first_garage_view";
	//是否第一次进入环法认证的时候
	public const string KEY_IS_FIRST_EXAM_VIEW = "is_first_exam_view";
	//是否第一次进入关卡选择的时候
	public const string KEY_IS_FIRST_LEVEL_VIEW = "is_first_level_view";
	//是否第一次进入N2O获取界面
	public const string KEY_IS_FIRST_N2O_VIEW = "is_first_n2o_view";
	// 是否第一次进入柠檬获取界面
	public const string KEY_IS_FIRST_COIN_VIEW = "is_first_coin_view";
	// 是否第一次进入个人信息页面
	public const string KEY_IS_FIRST_PERSONAL_VIEW = "is_first_personal_view";
	// 是否第一次更换头像
	public const string KEY_IS_FIRST_CHANGE_HEAD = "is_first_change_head";
	// 是否第一次更换姓名
	public const string KEY_IS_FIRST_CHANGE_NAME = "is_first_change_name";
	//是否第一次进入客服
	public const string KEY_IS_FIRST_SERVICE_VIEW = "is_first_service_view";
	//是否第一次使用柠檬购买界面
	public const string KEY_IS_FIRST_COIN_BUY = "is_first_coin_buy";
	//是否第一次进入升级窗口
	public const string KEY_IS_FIRST_CAR_UP_VIEW = "is_first_car_up_view";
	//是否第一次点击确认窗口
	public const string KEY_IS_FIRST_CAR_UP_OK = "is_first_car_up_ok";
	
	
	
	
	public const string KEY_IS_FIRST_CLICK_START = "is_first_click_start";
	//是否第一次点击开始比赛
	public const string KEY_IS_FIRST_CLICK_RACE_START = "is_first_click_race_start";
	// 是否第一次点击游戏中开始比赛
	public const string KEY_IS_FIRST_INTO_RACE_PLAY = "is_first_into_race_play";
	// 是否是第一次进入比赛的比赛前动画
	public const string KEY_IS_FIRST_INTO_RACE_BEFORE_ANIMATION = "is_first_into_race_before_animation";
	// 是否是第一次进入比赛的比赛后动画,胜利之后
	public const string KEY_IS_FIRST_INTO_RACE_AFTER_ANIMATION = "is_first_into_race_after_animation";
	// 是否是第一次使用N2O
	public const string KEY_IS_FIRST_USE_N2O = "is_first_use_n2o";
	// 是否是第一次切换控制方式
	public const string KEY_IS_FIRST_SWITCH_CONTROL = "is_first_switch_control";
	// 是否是第一次切换行驶视角
	public const string KEY_IS_FIRST_SWITCH_VIEW = "is_first_switch_view";
	// 是否决第一次在行驶过程中进行暂停
	public const string KEY_IS_FIRST_PAUSE = "is_first_pause";
	// 是否是第一次进行漂移
	public const string KEY_IS_FIRST_DRIFT = "is_first_drift";
	// 是否是第一次经过任意关卡
	public const string KEY_IS_FIRST_CHECKIN = "is_first_checkin";
	// 是否是第一次行驶至终点
	public const string KEY_IS_FIRST_END_RACE = "is_first_end_race";
	// 是否是第一次染色
	public const string KEY_IS_FIRST_COLOR = "is_first_color";
	// 是否是第一次换车
	public const string KEY_IS_FIRST_SWITCH = "is_first_switch";
    // 是否是已评价
    public const string KEY_RATED = "is_rated";
    
	//--------------------------------------文字相关
	public const string VAL_VER = "1.0.00";
	/// <summary>
	/// Default values for the hero name, the hero head and the phone model.
	/// </summary>
	public const string VAL_DEFAULT_HERO_NAME = "Hero";
	public const string VAL_HERO_HEAD_DEFAULT = "userHead01";
	public const string VAL_DEFAULT_PHONE_MODEL = "unknown";
	
	
	//--------------------------------------成就获得关卡获得时间的存储
	public static string GetKeyLevelFirstInto(int levelId){
		// Unlike the other key builders, this prefix has no trailing underscore, so level 12 gives
		// LEVEL_FIRST_INTO12.
		return "LEVEL_FIRST_INTO" + levelId;
	}

	//---------------------------------------最快关卡通关相干
	public static string GetKeyLevelFirstPass(int levelId){
		// Level 12 gives LEVEL_FIRST_PASS_12, one distinct key per level id.
		return "LEVEL_FIRST_PASS_" + levelId;
	}
	
	public static string GetKeyLevelPlayCount(int levelId){
		// For example, level 3 gives LEVEL_PLAY_COUNT_3.
		return "LEVEL_PLAY_COUNT_" + levelId;
	}
	
	//------------------------------------新车，新关卡的判定
	// 说明某一关是新的
	public static string GetKeyLevelNew(int levelId){
		// Only digits follow LEVEL_NEW_, so no id can produce a LEVEL_NEW_UNLOCK_ key; level 5
		// yields LEVEL_NEW_5 here and LEVEL_NEW_UNLOCK_5 below.
		return "LEVEL_NEW_" + levelId;
	}
	// 说明某一关是新解锁的
	public static string GetKeyLevelNewUnlock(int levelId){
		return "LEVEL_NEW_UNLOCK_" + levelId;
	}
	// 说明某一关是否锁与否
	public static string GetKeyLevelLocked(int levelId){
		return "LEVEL_LOCKED_" + levelId;
	}
	
	// 说明某一章节是否锁与否
	public static string GetKeyChapterLocked(int chapterId){
		// Chapters have their own prefix, so chapter 2 and level 2 map to different keys:
		// CHAPTER_LOCKED_2 and LEVEL_LOCKED_2.
		return "CHAPTER_LOCKED_" + chapterId;
	}
	
	// 说明某一辆车是否被锁住
	public static string GetKeyCarLocked(int carId){
		return "CAR_LOCKED_" + carId;
	}
	
	// 某一辆车的涂装索引
	public static string GetKeyCarPaintIndex(int carId){
		// Keyed by car id, so each car remembers its own paint index.
		return "CAR_PAINT_INDEX_" + carId;
	}
	
	// 说明某一涂装是否被锁住
	public static string GetKeyCarPaintLocked(int paintId){
		// Takes a paint id, whereas GetKeyCarPaintIndex takes a car id; passing the wrong kind of
		// id still yields a well-formed key, just the wrong one.
		return "CAR_PAINT_LOCKED_" + paintId;
	}
	
	
	//---------------------------------切换场景
    public static void ReplaceScene(string sceneNameCurrent, string sceneNameNext) {
		// A null or empty current name leaves the previously recorded scene in place, so
		// SceneNameLast keeps pointing at the last named scene.
		if (!string.IsNullOrEmpty(sceneNameCurrent)) {
			sceneNameLast = sceneNameCurrent;
		}
        // Application.LoadLevel loads by name, so the name must belong to a scene included in the
        // build.
        Application.LoadLevel(sceneNameNext);
    }

	/// <summary>
	/// ReplaceScene and ReplaceSceneWithLoading also write this value, so a direct set is
	/// overwritten by the next scene change that passes a non-empty current name.
	/// </summary>
	public static string SceneNameLast {
		get { return sceneNameLast; }
		set { sceneNameLast = value; }
	}
	
	/// <summary>
	/// Being static, it survives scene loads for as long as the application runs.
	/// </summary>
	private static string sceneNameLast;
	
	/// <summary>
	/// Nothing in this class clears it, so it holds the last requested destination until the next
	/// assignment.
	/// </summary>
	public static string SceneName2Load {
		get { return sceneName2Load; }
		set { sceneName2Load = value; }
	}
	
	private static string sceneName2Load;
	
	public static void ReplaceSceneWithLoading(string sceneNameCurrent, string sceneNameNext) {
		if (!string.IsNullOrEmpty(sceneNameCurrent)) {
			sceneNameLast = sceneNameCurrent;
		}
		// A null or empty destination keeps the previous sceneName2Load, so the loading scene
		// would head for the former destination.
		if (!string.IsNullOrEmpty(sceneNameNext)) {
			sceneName2Load = sceneNameNext;
		}
        // Only the intermediate scene is loaded here; the destination itself is not loaded by this
        // method.
        Application.LoadLevel(SCENE_NAME_LOADING);
    }
	
	/// <summary>
	/// Static flag shared across scenes; it stays false until some code sets it.
	/// </summary>
	public static bool needShowCommendCar = false;
	
	/// <summary>
	/// Both ratios start at 1 and are public, so any code may overwrite them.
	/// </summary>
	public static float ratioWidth = 1;
	public static float ratioHeight = 1;
	
	public static float ratioChanged =1 ;

	/// <summary>
	/// Starts true; the OnlineDemoTime setter overwrites it whenever it writes isDemo.
	/// </summary>
	public static bool isRealPay = true;

	/// <summary>
	/// Nullable, so null is a distinct state meaning no demo time, rather than a default date.
	/// </summary>
	private static DateTime? onlineDemoTime;
	/// <summary>
	/// The property is write-only: it has no getter, so code outside this class cannot read the
	/// stored time back.
	/// </summary>
	public static DateTime? OnlineDemoTime
	{
		set
		{
			onlineDemoTime = value;
			// Null turns demo mode off, leaving isDemo false and isRealPay true.
			if(onlineDemoTime == null)
			{
				
				isDemo = false;
				isRealPay = true;
			}
			else
			{
				// Once Utils.IsTimeArrived reports the time as reached, demo mode ends; until then
				// isDemo is true and isRealPay false. Every branch sets the two flags to opposite
				// values.
				if(Utils.IsTimeArrived((DateTime)onlineDemoTime))
				{
					isDemo = false;
					isRealPay = true;
				}
				else
				{
					isDemo = true;
					isRealPay = false;
				}
			}
		}
	}

	public static bool isDemo=false;

	
	/// <summary>
	/// Returns false in every case.
	/// </summary>
	public static bool IsDeadTime()
	{
		return false;
	}
}
