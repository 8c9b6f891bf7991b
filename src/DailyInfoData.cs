// 数据文件必须配置UTF-8
public class DailyInfoData
{
	/// <summary>
	/// The DAY_n constants are zero-based and match each entry's position in datas, so datas[DAY_3]
	/// is the third entry.
	/// </summary>
	public const int DAY_1 = 0;
	public const int DAY_2 = 1;
	public const int DAY_3 = 2;
	public const int DAY_4 = 3;
	public const int DAY_5 = 4;
	public const int DAY_6 = 5;
	public const int DAY_7 = 6;
	/// <summary>
	/// Equals the entry count of 7; valid indexes run from 0 to 6.
	/// </summary>
	public const int _ID_MAX = 7;
		
	/// <summary>
	/// Building this array runs the DailyInfo constructors, which read TypeInfoData.datas.
	/// </summary>
	public static readonly DailyInfo[] datas = 
	{
			new DailyInfo(DAY_1, 60001, "PIC_NA", TypeInfoData._ID_TYPE_COIN, 2000, 0),
			new DailyInfo(DAY_2, 60002, "PIC_NA", TypeInfoData._ID_TYPE_CAR, 2, 10000),
			new DailyInfo(DAY_3, 60003, "PIC_NA", TypeInfoData._ID_TYPE_COIN, 8000, 0),
			new DailyInfo(DAY_4, 60004, "PIC_NA", TypeInfoData._ID_TYPE_EXP, 8, 0),
			new DailyInfo(DAY_5, 60005, "PIC_NA", TypeInfoData._ID_TYPE_COIN, 16000, 0),
			new DailyInfo(DAY_6, 60006, "PIC_NA", TypeInfoData._ID_TYPE_EXP, 12, 0),
			new DailyInfo(DAY_7, 60007, "PIC_NA", TypeInfoData._ID_TYPE_COIN, 40000, 0),
	};
}
