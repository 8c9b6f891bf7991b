using UnityEngine;

/// <summary>
/// An AI car's stock nitro; the strategy's heartbeat fires and ends it (WMCar_AI.AutoN2O).
/// </summary>
public class Prop_NitroAI : Prop_Nitro
{
	public Prop_NitroAI(WMCar car, int count, float duration, float progressTime, float coolTime, int id) : base(car, count, duration, progressTime, coolTime, id)
	{
	}

	public bool powerNitroActived
	{
		get { return burning; }
	}
}
