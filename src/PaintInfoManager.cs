public static class PaintInfoManager {
	/// <summary>
	/// Id of the paint with this GID, or 0 (the first car's first paint) when none has it.
	/// </summary>
	public static int GetPaintIdByGid(int gid){
		foreach (CarInfo car in CarInfoData.datas)
		{
			foreach (PaintInfo paint in car.PaintArray)
			{
				if (paint.GID == gid)
				{
					return paint.Id;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Wealth of the bought paints; free paints add nothing.
	/// </summary>
	public static int GetUnlockedPaintsWealth(){
		int count = 0;
		foreach (CarInfo car in CarInfoData.datas)
		{
			foreach (PaintInfo paint in car.PaintArray)
			{
				if (paint.IsBought)
				{
					count++;
				}
			}
		}
		return count * WealthManager.GetGoodWealthByGoodID(TypeInfoData._ID_TYPE_PAINT);
	}
}
