/// <summary>
/// A car as it enters a race: who drives it, the car and paint, its engine, and for a computer
/// rival its aiInfo (null for the hero).
/// </summary>
public class VehicleInfo {
	public string namePlayer;
	public CarInfo carInfo;
	public PaintInfo paintInfo;
	public AIInfo aiInfo;
	public WMCar_EngineData engineData;

	/// <summary>
	/// The car with its chosen paint and the engine of its upgrade level; isHero and head are
	/// not read by the race.
	/// </summary>
	public VehicleInfo(bool isHero, string namePlayer, string head, CarInfo carInfo){
		this.namePlayer = namePlayer;
		this.carInfo = carInfo;
		paintInfo = carInfo.GetCurrentSelectedPaint();
		engineData = new WMCar_EngineData(carInfo.CurrentMaxSpeed, CarInfoManager.GetCarAccele(carInfo.Id, carInfo.Level));
	}
}
