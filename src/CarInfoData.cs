/// <summary>
/// Sets the id of each of the game's cars, and through datas, the table of cars itself.
/// CarInfoManager.GetCarInfoById reads datas[id] directly, so each constant is both a car id and
/// the index of that car's row.
/// </summary>
public class CarInfoData {
	/// <summary>
	/// Ids start at 0, have no gaps and follow the order of the rows in datas, because CarInfo also
	/// uses the id as an index. Its buy entry is ShopInfoData.SHOP_CAR_FIRST + 4 * id, and its
	/// paints are id * 3 to id * 3 + 2. For CAR_05 (id 4), that gives entry SHOP_CAR_FIRST + 16 and
	/// paints 12 to 14.
	/// </summary>
	public const int CAR_01 = 0;
	public const int CAR_02 = 1;
	public const int CAR_03 = 2;
	public const int CAR_04 = 3;
	public const int CAR_05 = 4;
	public const int CAR_06 = 5;
	public const int CAR_07 = 6;
	public const int CAR_08 = 7;
	public const int CAR_09 = 8;
	public const int CAR_10 = 9;
	public const int CAR_11 = 10;
	public const int CAR_12 = 11;
	public const int CAR_13 = 12;
	public const int CAR_14 = 13;
	public const int CAR_15 = 14;
	public const int CAR_16 = 15;
	/// <summary>
	/// One past the last id, so it equals the number of cars: 16.
	/// </summary>
	public const int _ID_MAX = 16;

	/// <summary>
	/// Indexed by car id. The fields are id, GID, model alias, name, class, buy type, videos to
	/// unlock (BUY_VIDEO cars), top speed (km/h at level 0) and seconds to 100 km/h. Prices are
	/// in ShopInfoData.
	/// </summary>
	public readonly static CarInfo[] datas = {
		new CarInfo(CAR_01, 21001, "Car01", "Falcon", CarClassType.D, CarInfo.BUY_FREE, 0, 180, 5),
		new CarInfo(CAR_02, 21002, "Car02", "Viper", CarClassType.D, CarInfo.BUY_COIN, 0, 190, 5),
		new CarInfo(CAR_03, 21003, "Car03", "Comet", CarClassType.D, CarInfo.BUY_COIN, 0, 195, 5),
		new CarInfo(CAR_04, 21004, "Car04", "Hornet", CarClassType.C, CarInfo.BUY_COIN, 0, 205, 4),
		new CarInfo(CAR_05, 21005, "Car05", "Lynx", CarClassType.C, CarInfo.BUY_COIN, 0, 210, 4),
		new CarInfo(CAR_06, 21006, "Car06", "Mustang", CarClassType.C, CarInfo.BUY_EXP, 0, 215, 4),
		new CarInfo(CAR_07, 21007, "Car07", "Cobra", CarClassType.B, CarInfo.BUY_COIN, 0, 225, 4),
		new CarInfo(CAR_08, 21008, "Car08", "Raptor", CarClassType.B, CarInfo.BUY_COIN, 0, 230, 4),
		new CarInfo(CAR_09, 21009, "Car09", "Phantom", CarClassType.B, CarInfo.BUY_EXP, 0, 235, 4),
		new CarInfo(CAR_10, 21010, "Car10", "Tempest", CarClassType.A, CarInfo.BUY_COIN, 0, 245, 3),
		new CarInfo(CAR_11, 21011, "Car11", "Blaze", CarClassType.A, CarInfo.BUY_COIN, 0, 250, 3),
		new CarInfo(CAR_12, 21012, "Car12", "Storm", CarClassType.A, CarInfo.BUY_EXP, 0, 255, 3),
		new CarInfo(CAR_13, 21013, "Car13", "Titan", CarClassType.A, CarInfo.BUY_VIDEO, 5, 255, 3),
		new CarInfo(CAR_14, 21014, "Car14", "Zenith", CarClassType.S, CarInfo.BUY_COIN, 0, 265, 3),
		new CarInfo(CAR_15, 21015, "Car15", "Nova", CarClassType.S, CarInfo.BUY_EXP, 0, 270, 3),
		new CarInfo(CAR_16, 21016, "Car16", "Apex", CarClassType.S, CarInfo.BUY_VIDEO, 8, 280, 3)
	};
}
