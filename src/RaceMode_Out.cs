using UnityEngine;

/// <summary>
/// Kick-out race (LevelType.OutRun): each time the player's car finishes a lap, the last two
/// cars still racing are out; when the player's car is one of them, its race ends.
/// </summary>
public class RaceMode_Out : RaceMode
{
	private const int KICK_PER_LAP = 2;

	private int kicked;

	public RaceMode_Out(RaceUIBase ui) : base(ui)
	{
	}

	public override void Reset()
	{
		base.Reset();
		kicked = 0;
	}

	public override void OnNewLap(int lap)
	{
		base.OnNewLap(lap);
		RaceManager mgr = RaceManager.instance;
		int racing = mgr.PlayerCount - kicked;
		if (racing - KICK_PER_LAP < 1)
		{
			return;
		}
		WMCar first = mgr.cars[racing - KICK_PER_LAP];
		WMCar second = mgr.cars[racing - 1];
		kicked += KICK_PER_LAP;
		ui.OnKickout(lap, first.standing, first.playerName, second.playerName);
		// The player's car is kicked last, as that ends the race.
		WMCar hero = null;
		foreach (WMCar car in new WMCar[] { first, second })
		{
			if (car == mgr.racer) hero = car;
			else car.OnKickout();
		}
		if (hero != null)
		{
			hero.OnKickout();
		}
	}

	/// <summary>
	/// Lap and standing of the watched car after a kick-out.
	/// </summary>
	public void UpdateWatchInfo(int lap)
	{
		ui.UpdateLapInfo(lap + 1);
		ui.UpdatePositionInfo();
	}
}
