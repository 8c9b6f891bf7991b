public class WealthInfoData {
	/// <summary>
	/// Wealth per coin, per owned car, per N2O and per bought paint (WealthManager.UpdateWealth).
	/// </summary>
	public readonly static WealthInfo[] datas = {
		new WealthInfo(TypeInfoData._ID_TYPE_COIN, 50001, 1),
		new WealthInfo(TypeInfoData._ID_TYPE_CAR, 50002, 10000),
		new WealthInfo(TypeInfoData._ID_TYPE_N2O, 50004, 500),
		new WealthInfo(TypeInfoData._ID_TYPE_PAINT, 50005, 3000)
	};
}
