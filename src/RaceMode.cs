using UnityEngine;

/// <summary>
/// The rules of the race type on the race screen: a plain race shows the lap and the standing.
/// Create picks the kick-out rules for OutRun levels.
/// </summary>
public class RaceMode
{
	protected RaceUI_NGUI ui;

	protected RaceMode(RaceUIBase ui)
	{
		this.ui = (RaceUI_NGUI)ui;
	}

	public static RaceMode Create(RaceUIBase ui)
	{
		if (LevelInfoManager.GetSelectedLevelInfo().RaceType.Id == (int)LevelTypeConfig.LevelType.OutRun)
		{
			return new RaceMode_Out(ui);
		}
		return new RaceMode(ui);
	}

	public virtual void Reset()
	{
		ui.UpdateLapInfo(1);
	}

	public virtual void Update(float deltaTime)
	{
	}

	/// <summary>
	/// The player's car finished lap (1-based count of laps done).
	/// </summary>
	public virtual void OnNewLap(int lap)
	{
		ui.UpdateLapInfo(lap + 1);
	}

	public virtual void OnNewStanding(int standing)
	{
		ui.UpdatePositionInfo();
	}

	/// <summary>
	/// Checkpoints (layer 13) count only in modes that time them.
	/// </summary>
	public virtual void NextCheckPoint()
	{
	}
}
