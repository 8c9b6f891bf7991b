using UnityEngine;

/// <summary>
/// One car in the garage's car list: its name, its price while locked, and a lock. A click selects
/// the car in the garage.
/// </summary>
public class ItemCarWidget : MonoBehaviour
{
	public int carId;

	public UILabel labelName;

	public UILabel labelPrice;

	public GameObject imgLock;

	/// <summary>
	/// The price while the car is locked, else nothing: coins, EXP coins or the videos it takes.
	/// </summary>
	public void UpdatePrice()
	{
		CarInfo info = CarInfoManager.GetCarInfoById(carId);
		labelName.text = info.CarName;
		if (!info.IsLocked)
		{
			labelPrice.text = string.Empty;
		}
		else if (info.BuyType == CarInfo.BUY_EXP)
		{
			labelPrice.text = info.VideoTimesOrEXPCoin + " EXP";
		}
		else if (info.BuyType == CarInfo.BUY_VIDEO)
		{
			labelPrice.text = info.VideoTimesOrEXPCoin + " videos";
		}
		else
		{
			labelPrice.text = info.BuyShopInfo.BuyInfo.price.ToString();
		}
	}

	public void UpdateLock()
	{
		imgLock.SetActive(CarInfoManager.GetCarInfoById(carId).IsLocked);
	}
}
