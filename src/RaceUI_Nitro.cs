using UnityEngine;

/// <summary>
/// The stock nitro button of the race screen: the player's stored N2O (GameSettings.CountN2O)
/// and whether a shot can be fired now or must be bought first.
/// </summary>
public class RaceUI_Nitro : MonoBehaviour
{
	public UILabel labelCount;

	private WMCar car;

	public void Setup(WMCar car)
	{
		this.car = car;
		Reset();
	}

	public void Reset()
	{
		labelCount.text = GameSettings.CountN2O.ToString();
	}

	/// <summary>
	/// N2O in store and the stock nitro neither burning nor cooling down.
	/// </summary>
	public bool CouldFire()
	{
		return GameSettings.CountN2O > 0 && IsReady();
	}

	public bool NeedBuy()
	{
		return GameSettings.CountN2O <= 0 && IsReady();
	}

	public void OnNitroFire(bool updateNum)
	{
		if (updateNum)
		{
			labelCount.text = GameSettings.CountN2O.ToString();
		}
	}

	public void RefreshNitroCount(int count)
	{
		car.stockNitro.Refresh(count);
		labelCount.text = count.ToString();
	}

	private bool IsReady()
	{
		return car.stockNitro.currentProgress <= 0f && car.stockNitro.currentCoolTime <= 0f;
	}
}
