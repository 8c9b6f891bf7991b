/// <summary>
/// The game's text by string id: row 0 Chinese, row 1 English (i18n reads row 1). Ids the code
/// does not show are empty.
/// </summary>
public class StringData {
	/// <summary>
	/// Sizes both rows of the table, so valid ids run from 0 to 641; the highest id set below is
	/// 641, and any Set with an id of 642 or more would throw while the static table is built.
	/// </summary>
	public const int _ID_MAX = 642;

	/// <summary>
	/// Built once, when the class is first used; readonly fixes only the array reference, so the
	/// cells themselves can still be written.
	/// </summary>
	public static readonly string[,] data = Build();

	private static string[,] Build(){
		// Row 0 holds the Chinese text and row 1 the English text, with the string id as the
		// column, which is the layout Set writes into.
		string[,] d = new string[2, _ID_MAX];
		// Every cell is filled first so that ids with no Set call read as string.Empty rather than
		// null.
		for (int id = 0; id < _ID_MAX; id++)
		{
			d[0, id] = d[1, id] = string.Empty;
		}
		// Menus and settings
		Set(d, 2, "暂停", "Paused");
		Set(d, 3, "确定", "OK");
		Set(d, 4, "取消", "Cancel");
		Set(d, 44, "赛车工作室 出品", "A Racing Studio game");
		Set(d, 45, "免费金币", "Free Coins");
		Set(d, 46, "观看一段视频即可获得{0}金币", "Watch a video to get {0} coins");
		Set(d, 48, "评分", "Rate");
		Set(d, 65, "考试", "Exam");
		Set(d, 68, "退出游戏", "Quit Game");
		Set(d, 121, "继续", "Resume");
		Set(d, 122, "退出", "Quit");
		Set(d, 123, "重新开始", "Restart");
		Set(d, 127, "获取氮气", "Get N2O");
		Set(d, 231, "奖金赛", "Prize Race");
		Set(d, 255, "设置", "Settings");
		Set(d, 256, "操控方式", "Control");
		Set(d, 257, "视角", "Camera");
		Set(d, 258, "音乐", "Music");
		Set(d, 259, "音效", "Sound");
		Set(d, 260, "重力", "Tilt");
		Set(d, 261, "按键", "Buttons");
		Set(d, 262, "俯视", "Overhead");
		Set(d, 263, "标准", "Standard");
		Set(d, 264, "开", "On");
		Set(d, 265, "关", "Off");
		Set(d, 266, "支付方式", "Payment");
		// The argument is shown as tenths of the price, e.g. an argument of 8 gives "Partner pay
		// (8/10 of the price)".
		Set(d, 267, "第三方支付 {0}折", "Partner pay ({0}/10 of the price)");
		Set(d, 268, "短信支付", "Phone bill");
		Set(d, 271, "支付宝", "Alipay");
		Set(d, 272, "微信支付", "WeChat Pay");
		Set(d, 273, "银联支付", "UnionPay");
		Set(d, 274, "确定要退出游戏吗？", "Do you want to quit the game?");
		Set(d, 507, "礼包", "Gift");
		Set(d, 508, "新手礼包", "Starter Pack");
		Set(d, 509, "超值礼包", "Value Pack");
		Set(d, 510, "豪华礼包", "Deluxe Pack");
		Set(d, 511, "获得{0}金币和{1}氮气！", "You got {0} coins and {1} N2O!");
		Set(d, 512, "金币包", "Coin Pack");
		Set(d, 513, "氮气包", "N2O Pack");
		Set(d, 517, "当前金币", "Your coins");
		Set(d, 518, "缺少金币", "Coins missing");
		Set(d, 519, "推荐购买", "Suggested pack");
		// Id 520 holds the same text as id 4, but they are separate cells, so changing one leaves
		// the other as it is.
		Set(d, 520, "取消", "Cancel");
		Set(d, 523, "{0}金币", "{0} coins");
		Set(d, 524, "需要{0}，还差{1}", "{0} needed, {1} missing");
		Set(d, 525, "{0}元购买{1}金币", "{0} for {1} coins");
		// Levels, loading screen and race
		Set(d, 8, "关卡奖励", "Rewards");
		Set(d, 12, "名次", "Place");
		Set(d, 13, "星级", "Stars");
		Set(d, 14, "金币", "Coins");
		Set(d, 15, "技能点", "Skill points");
		Set(d, 16, "第{0}名", "No.{0}");
		Set(d, 17, "新纪录", "New record");
		Set(d, 18, "首次通关", "First pass");
		Set(d, 27, "等待中", "Waiting");
		// The pattern is the same in both rows, so the result depends only on the three arguments
		// the caller passes to string.Format.
		Set(d, 79, "{0}-{1} {2}", "{0}-{1} {2}");
		Set(d, 81, "{0} {1}圈", "{0}, {1} laps");
		Set(d, 91, "反向", "reverse");
		Set(d, 92, "正向", "forward");
		Set(d, 104, "请先解锁这辆车", "Unlock this car first");
		Set(d, 107, "规则：{0}", "Rule: {0}");
		Set(d, 108, "赛道：{0} {1}圈", "Track: {0}, {1} laps");
		Set(d, 109, "赛车：{0}级 {1}", "Car: class {0} {1}");
		Set(d, 112, "已在比赛中获得技能点", "Skill points already won in a race");
		Set(d, 113, "你已拥有该段位", "You already hold this rank");
		Set(d, 114, "即可获得段位（{0}技能点）", " wins the rank ({0} skill points)");
		Set(d, 144, "点击屏幕继续", "Tap the screen to go on");
		Set(d, 152, "已获得技能点", "Skill points already won");
		Set(d, 170, "{0}考试", "{0} exam");
		Set(d, 237, "回放", "Replay");
		Set(d, 296, "昵称", "Name");
		Set(d, 297, "段位", "Rank");
		Set(d, 303, "赛车", "Car");
		Set(d, 384, "获得第一名即可通过考试", "Finish first to pass the exam");
		Set(d, 385, "击败排行榜上的对手", "Beat the ranked rivals");
		// Ids 640 and 641 carry the same Latin text in both rows, so reading row 0 or row 1 gives
		// the same string.
		Set(d, 640, "FirstPass", "FirstPass");
		Set(d, 641, "NewRecord", "NewRecord");
		// Rewards
		Set(d, 450, "获得{0}金币", "Get {0} coins");
		Set(d, 454, "获得{0}氮气", "Get {0} N2O");
		// Drivers (RoleInfoData)
		Set(d, 424, "亚历克斯", "Alex");
		Set(d, 425, "贝拉", "Bella");
		Set(d, 426, "克里斯", "Chris");
		Set(d, 427, "黛安娜", "Diana");
		Set(d, 428, "伊森", "Ethan");
		Set(d, 429, "菲奥娜", "Fiona");
		Set(d, 430, "乔治", "George");
		Set(d, 431, "汉娜", "Hannah");
		Set(d, 432, "伊万", "Ivan");
		Set(d, 433, "朱莉娅", "Julia");
		Set(d, 434, "凯文", "Kevin");
		Set(d, 435, "露娜", "Luna");
		Set(d, 436, "迈克", "Mike");
		Set(d, 437, "妮娜", "Nina");
		Set(d, 438, "奥斯卡", "Oscar");
		Set(d, 439, "葆拉", "Paula");
		// Wealth levels (WealthLevelData)
		Set(d, 564, "一贫如洗", "Penniless");
		Set(d, 565, "温饱", "Getting by");
		Set(d, 566, "小康", "Comfortable");
		Set(d, 567, "富裕", "Well-off");
		Set(d, 568, "富有", "Wealthy");
		Set(d, 569, "富豪", "Rich");
		Set(d, 570, "大富豪", "Very rich");
		Set(d, 571, "大亨", "Tycoon");
		Set(d, 572, "巨头", "Magnate");
		Set(d, 573, "亿万富翁", "Billionaire");
		// Tutorial (TutorialController.ShowMsgBox and its views)
		Set(d, 578, "欢迎来到赛场！", "Welcome to the race!");
		Set(d, 579, "我们先来学习驾驶。", "Let's learn to drive.");
		Set(d, 580, "按住左侧向左转", "Hold the left side to turn left");
		Set(d, 581, "按住右侧向右转", "Hold the right side to turn right");
		Set(d, 582, "刹车", "Brake");
		Set(d, 583, "点击继续", "Tap to go on");
		Set(d, 584, "赛车会自动加速。", "The car speeds up by itself.");
		Set(d, 585, "跟着提示转向。", "Steer as the tips show.");
		Set(d, 587, "氮气", "Nitro");
		Set(d, 588, "驶过路上的氮气罐。", "Drive through the nitro cans on the road.");
		Set(d, 589, "每个氮气罐都会补充氮气。", "Each can fills up your nitro.");
		Set(d, 590, "用氮气来超车。", "Use nitro to overtake.");
		Set(d, 599, "在下一个弯道试试吧", "Try it at the next bend");
		Set(d, 603, "漂移", "Drift");
		Set(d, 604, "转弯时刹车即可漂移。", "Brake while turning to drift.");
		Set(d, 605, "漂移过整个弯道会补充氮气。", "Drifting through a whole bend fills nitro.");
		Set(d, 606, "松开刹车结束漂移。", "Let go of the brake to end the drift.");
		Set(d, 608, "急弯", "Sharp bends");
		Set(d, 609, "进入急弯前先减速。", "Slow down before a sharp bend.");
		Set(d, 610, "祝你好运！", "Good luck!");
		Set(d, 611, "贴着弯道内侧行驶。", "Keep to the inside line.");
		Set(d, 612, "出弯时再加速。", "Speed up on the way out.");
		Set(d, 614, "连续弯", "S-bends");
		Set(d, 615, "在连续弯中提前转向。", "Steer early in S-bends.");
		Set(d, 616, "不要刹车太重。", "Do not brake too hard.");
		Set(d, 617, "保持平稳的路线。", "Hold a steady line.");
		Set(d, 619, "氮气点", "Nitro points");
		Set(d, 620, "这条赛道上有更多氮气。", "This track has more nitro.");
		Set(d, 621, "出发！", "Go!");
		Set(d, 622, "尽量拾取每一个氮气罐。", "Pick up every can you can.");
		Set(d, 623, "在直道上使用氮气。", "Fire nitro on the straights.");
		Set(d, 626, "漂移（重力）", "Drift (tilt)");
		Set(d, 627, "向左倾斜向左转", "Tilt left to turn left");
		Set(d, 628, "向右倾斜向右转", "Tilt right to turn right");
		Set(d, 631, "点击释放氮气！", "Tap to fire nitro!");
		return d;
	}

	/// <summary>
	/// Writes the two languages into the same column, one per row; the id must lie from 0 to
	/// _ID_MAX - 1, or the array write throws.
	/// </summary>
	private static void Set(string[,] d, int id, string zh, string en){
		d[0, id] = zh;
		d[1, id] = en;
	}
}
