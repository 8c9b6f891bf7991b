/// <summary>
/// Holds the fixed table of levels that LevelInfoManager reads by index, so each entry's position
/// must equal its id. Normal chapters repeat one pattern of six: race, time trial and out run
/// forward over 2 laps with a 90-second 3-star limit, then the same three reversed over 3 laps at
/// 135 seconds. Base coins are 100 times (chapter + 1), and each GID is 31001 + id. For level 20
/// (chapter 3) the base is 400, so StarRewardCoin gives 1200, 800 and 400, the first pass pays 800,
/// and the star limits are 90, 100 and 110 seconds.
/// </summary>
public class LevelInfoData {
	/// <summary>
	/// Levels 0 to 53 fill the normal chapters 0 to 8, six each (chapter = id / 6). Exam levels 54
	/// to 65 sit in chapters 9 and 10 and together form the one exam chapter, shown as chapter 9.
	/// </summary>
	public const int LEVEL_EXAM_FIRST = 54;
	/// <summary>
	/// LevelInfoManager.ExamLevels gathers every level whose chapter id is at least this value. Ids
	/// 54 to 65, from chapters 9 and 10, therefore form one exam chapter of twelve levels, which
	/// ExamView pages through by IndexExamPage. A level given chapter 9 or more anywhere in the
	/// table would join it.
	/// </summary>
	public const int CHAPTER_EXAM = 9;
	/// <summary>
	/// The tutorial race; it is shown as the first level of chapter 0.
	/// </summary>
	public const int LEVEL_TUTORIAL = 66;

	/// <summary>
	/// Each track's index here matches its first constructor value. Chapters 0 to 5 use tracks 0 to
	/// 5 in turn, and chapters 6 to 8 reuse tracks 0 to 2. The exam levels run all six twice, and
	/// the tutorial uses track 0. The names reach the screen through TrackInfo.TrackName, as in
	/// ExamView's title.
	/// </summary>
	private readonly static TrackInfo[] tracks = {
		new TrackInfo(0, "Harbor Loop", "Track01"),
		new TrackInfo(1, "Desert Run", "Track02"),
		new TrackInfo(2, "Mountain Pass", "Track03"),
		new TrackInfo(3, "City Lights", "Track04"),
		new TrackInfo(4, "Forest Ring", "Track05"),
		new TrackInfo(5, "Coast Road", "Track06")
	};

	/// <summary>
	/// These race types, like tracks above, must stay written before datas. Static fields are set
	/// in textual order and datas reads them while its levels are built, so below it they would
	/// still be null then. RACE is the type of every exam level, of the tutorial, and of ids 0, 3,
	/// 6 and so on.
	/// </summary>
	private readonly static LevelTypeConfig RACE = LevelTypeConfig.datas[(int)LevelTypeConfig.LevelType.Race];
	/// <summary>
	/// Time trial is the second and fifth level of each normal chapter, the ids where id % 6 is 1
	/// or 4.
	/// </summary>
	private readonly static LevelTypeConfig TIME = LevelTypeConfig.datas[(int)LevelTypeConfig.LevelType.TimeTrial];
	/// <summary>
	/// Out run is the third and sixth level of each normal chapter, the ids where id % 6 is 2 or 5.
	/// No exam level uses it.
	/// </summary>
	private readonly static LevelTypeConfig OUT = LevelTypeConfig.datas[(int)LevelTypeConfig.LevelType.OutRun];

	/// <summary>
	/// Indexed by level id. The fields are id, GID, chapter id, track, race type, reverse, laps,
	/// base reward coins and the 3-star time limit.
	/// </summary>
	public readonly static LevelInfo[] datas = {
		new LevelInfo(0, 31001, 0, tracks[0], RACE, false, 2, 100, 90f),
		new LevelInfo(1, 31002, 0, tracks[0], TIME, false, 2, 100, 90f),
		new LevelInfo(2, 31003, 0, tracks[0], OUT, false, 2, 100, 90f),
		new LevelInfo(3, 31004, 0, tracks[0], RACE, true, 3, 100, 135f),
		new LevelInfo(4, 31005, 0, tracks[0], TIME, true, 3, 100, 135f),
		new LevelInfo(5, 31006, 0, tracks[0], OUT, true, 3, 100, 135f),
		new LevelInfo(6, 31007, 1, tracks[1], RACE, false, 2, 200, 90f),
		new LevelInfo(7, 31008, 1, tracks[1], TIME, false, 2, 200, 90f),
		new LevelInfo(8, 31009, 1, tracks[1], OUT, false, 2, 200, 90f),
		new LevelInfo(9, 31010, 1, tracks[1], RACE, true, 3, 200, 135f),
		new LevelInfo(10, 31011, 1, tracks[1], TIME, true, 3, 200, 135f),
		new LevelInfo(11, 31012, 1, tracks[1], OUT, true, 3, 200, 135f),
		new LevelInfo(12, 31013, 2, tracks[2], RACE, false, 2, 300, 90f),
		new LevelInfo(13, 31014, 2, tracks[2], TIME, false, 2, 300, 90f),
		new LevelInfo(14, 31015, 2, tracks[2], OUT, false, 2, 300, 90f),
		new LevelInfo(15, 31016, 2, tracks[2], RACE, true, 3, 300, 135f),
		new LevelInfo(16, 31017, 2, tracks[2], TIME, true, 3, 300, 135f),
		new LevelInfo(17, 31018, 2, tracks[2], OUT, true, 3, 300, 135f),
		new LevelInfo(18, 31019, 3, tracks[3], RACE, false, 2, 400, 90f),
		new LevelInfo(19, 31020, 3, tracks[3], TIME, false, 2, 400, 90f),
		new LevelInfo(20, 31021, 3, tracks[3], OUT, false, 2, 400, 90f),
		new LevelInfo(21, 31022, 3, tracks[3], RACE, true, 3, 400, 135f),
		new LevelInfo(22, 31023, 3, tracks[3], TIME, true, 3, 400, 135f),
		new LevelInfo(23, 31024, 3, tracks[3], OUT, true, 3, 400, 135f),
		new LevelInfo(24, 31025, 4, tracks[4], RACE, false, 2, 500, 90f),
		new LevelInfo(25, 31026, 4, tracks[4], TIME, false, 2, 500, 90f),
		new LevelInfo(26, 31027, 4, tracks[4], OUT, false, 2, 500, 90f),
		new LevelInfo(27, 31028, 4, tracks[4], RACE, true, 3, 500, 135f),
		new LevelInfo(28, 31029, 4, tracks[4], TIME, true, 3, 500, 135f),
		new LevelInfo(29, 31030, 4, tracks[4], OUT, true, 3, 500, 135f),
		new LevelInfo(30, 31031, 5, tracks[5], RACE, false, 2, 600, 90f),
		new LevelInfo(31, 31032, 5, tracks[5], TIME, false, 2, 600, 90f),
		new LevelInfo(32, 31033, 5, tracks[5], OUT, false, 2, 600, 90f),
		new LevelInfo(33, 31034, 5, tracks[5], RACE, true, 3, 600, 135f),
		new LevelInfo(34, 31035, 5, tracks[5], TIME, true, 3, 600, 135f),
		new LevelInfo(35, 31036, 5, tracks[5], OUT, true, 3, 600, 135f),
		new LevelInfo(36, 31037, 6, tracks[0], RACE, false, 2, 700, 90f),
		new LevelInfo(37, 31038, 6, tracks[0], TIME, false, 2, 700, 90f),
		new LevelInfo(38, 31039, 6, tracks[0], OUT, false, 2, 700, 90f),
		new LevelInfo(39, 31040, 6, tracks[0], RACE, true, 3, 700, 135f),
		new LevelInfo(40, 31041, 6, tracks[0], TIME, true, 3, 700, 135f),
		new LevelInfo(41, 31042, 6, tracks[0], OUT, true, 3, 700, 135f),
		new LevelInfo(42, 31043, 7, tracks[1], RACE, false, 2, 800, 90f),
		new LevelInfo(43, 31044, 7, tracks[1], TIME, false, 2, 800, 90f),
		new LevelInfo(44, 31045, 7, tracks[1], OUT, false, 2, 800, 90f),
		new LevelInfo(45, 31046, 7, tracks[1], RACE, true, 3, 800, 135f),
		new LevelInfo(46, 31047, 7, tracks[1], TIME, true, 3, 800, 135f),
		new LevelInfo(47, 31048, 7, tracks[1], OUT, true, 3, 800, 135f),
		new LevelInfo(48, 31049, 8, tracks[2], RACE, false, 2, 900, 90f),
		new LevelInfo(49, 31050, 8, tracks[2], TIME, false, 2, 900, 90f),
		new LevelInfo(50, 31051, 8, tracks[2], OUT, false, 2, 900, 90f),
		new LevelInfo(51, 31052, 8, tracks[2], RACE, true, 3, 900, 135f),
		new LevelInfo(52, 31053, 8, tracks[2], TIME, true, 3, 900, 135f),
		new LevelInfo(53, 31054, 8, tracks[2], OUT, true, 3, 900, 135f),
		new LevelInfo(54, 31055, 9, tracks[0], RACE, false, 3, 500, 135f),
		new LevelInfo(55, 31056, 9, tracks[1], RACE, false, 3, 500, 135f),
		new LevelInfo(56, 31057, 9, tracks[2], RACE, false, 3, 500, 135f),
		new LevelInfo(57, 31058, 9, tracks[3], RACE, false, 3, 500, 135f),
		new LevelInfo(58, 31059, 9, tracks[4], RACE, false, 3, 500, 135f),
		new LevelInfo(59, 31060, 9, tracks[5], RACE, false, 3, 500, 135f),
		new LevelInfo(60, 31061, 10, tracks[0], RACE, false, 3, 500, 135f),
		new LevelInfo(61, 31062, 10, tracks[1], RACE, false, 3, 500, 135f),
		new LevelInfo(62, 31063, 10, tracks[2], RACE, false, 3, 500, 135f),
		new LevelInfo(63, 31064, 10, tracks[3], RACE, false, 3, 500, 135f),
		new LevelInfo(64, 31065, 10, tracks[4], RACE, false, 3, 500, 135f),
		new LevelInfo(65, 31066, 10, tracks[5], RACE, false, 3, 500, 135f),
		new LevelInfo(66, 31067, 0, tracks[0], RACE, false, 1, 100, 45f)
	};
}
