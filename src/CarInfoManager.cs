using UnityEngine;

public static class CarInfoManager {
	/// <summary>
	/// Loads the chosen car, which GameSettings.LoadData does not read.
	/// </summary>
	public static void Init(){
		GameSettings.MainCarId = PlayerPrefs.GetInt(Constant.KEY_MAIN_CAR_ID, CarInfoData.CAR_01);
	}

	public static CarInfo GetCurrentCarInfo(){
		return GetCarInfoById(GameSettings.MainCarId);
	}

	public static int CurrentCarId(){
		return GameSettings.MainCarId;
	}

	public static CarInfo GetCarInfoById(int id){
		return CarInfoData.datas[id];
	}

	/// <summary>
	/// Null when no car has this GID.
	/// </summary>
	public static CarInfo GetCarInfoByGID(int gid){
		foreach (CarInfo car in CarInfoData.datas)
		{
			if (car.GID == gid)
			{
				return car;
			}
		}
		return null;
	}

	public static int GetCarIdByGID(int gid){
		return GetCarInfoByGID(gid).Id;
	}

	public static void ChangeCarById(int id){
		GameSettings.MainCarId = id;
	}

	/// <summary>
	/// Top speed in km/h; each upgrade level adds SPEED_PER_LEVEL.
	/// </summary>
	public static int GetCarMaxSpeed(int carId, int carLevel){
		return GetCarInfoById(carId).mTopSpeed + carLevel * CarInfo.SPEED_PER_LEVEL;
	}

	/// <summary>
	/// Seconds to 100 km/h; upgrades raise the top speed only.
	/// </summary>
	public static int GetCarAccele(int carId, int carLevel){
		return GetCarInfoById(carId).mAccel;
	}

	public static int GetUnlockCarsWealth(){
		int count = 0;
		foreach (CarInfo car in CarInfoData.datas)
		{
			if (!car.IsLocked)
			{
				count++;
			}
		}
		return count * WealthManager.GetGoodWealthByGoodID(TypeInfoData._ID_TYPE_CAR);
	}
}
