using UnityEngine;

/// <summary>
/// A car's nitro of one kind (id 1 pickup, 2 stock): count shots, each burning for duration
/// seconds (currentProgress counts down), then coolTime seconds before the next. The pickup nitro
/// (no cool time) fires by itself as soon as it has a shot.
/// </summary>
public class Prop_Nitro
{
	protected WMCar car;

	public int count;

	protected float duration;

	protected float coolTime;

	protected int id;

	protected bool burning;

	public float currentCoolTime;

	public float currentProgress;

	public Prop_Nitro(WMCar car, int count, float duration, float progressTime, float coolTime, int id)
	{
		this.car = car;
		this.count = count;
		this.duration = duration;
		this.coolTime = coolTime;
		this.id = id;
	}

	public void UpdateStatus(float deltaTime)
	{
		if (burning)
		{
			currentProgress -= deltaTime;
			if (currentProgress <= 0f)
			{
				EndProp();
			}
		}
		else if (currentCoolTime > 0f)
		{
			currentCoolTime -= deltaTime;
		}
		else if (coolTime <= 0f && count > 0)
		{
			FireProp();
		}
	}

	/// <summary>
	/// Stops a burn and the cool down; the shots left stay.
	/// </summary>
	public void Reset()
	{
		if (burning)
		{
			burning = false;
			car.PowerOffNitro(id);
			car.StopNitro(id);
		}
		currentProgress = 0f;
		currentCoolTime = 0f;
	}

	public void Refresh(int count)
	{
		this.count = count;
		if (id == 1 && count > 0)
		{
			// Only pickups refill the pickup nitro.
			car.register.laps[car.currentLap].n2oPickCount++;
		}
	}

	public void Add(int count)
	{
		this.count += count;
	}

	public virtual void FireProp()
	{
		if (burning || currentCoolTime > 0f || count <= 0)
		{
			return;
		}
		count--;
		burning = true;
		currentProgress = duration;
		car.PowerNitro(id);
		car.FireNitro(id);
	}

	public virtual void EndProp()
	{
		if (!burning)
		{
			return;
		}
		burning = false;
		currentProgress = 0f;
		currentCoolTime = coolTime;
		car.PowerOffNitro(id);
		car.StopNitro(id);
	}
}
