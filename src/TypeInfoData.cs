public class TypeInfoData {
	public const int _ID_TYPE_COIN = 0;
	public const int _ID_TYPE_CAR = 1;
	public const int _ID_TYPE_EXP = 2;
	public const int _ID_TYPE_N2O = 3;
	public const int _ID_TYPE_PAINT = 4;

	/// <summary>
	/// Indexed by the type ids above, so each entry's id equals its position.
	/// </summary>
	public readonly static TypeInfo[] datas = {
		new TypeInfo(_ID_TYPE_COIN),
		new TypeInfo(_ID_TYPE_CAR),
		new TypeInfo(_ID_TYPE_EXP),
		new TypeInfo(_ID_TYPE_N2O),
		new TypeInfo(_ID_TYPE_PAINT)
	};
}
