/*
 * Adjusts the speed of all AI cars of one type as a group, based on the player's distance to the
 * group's leading and trailing unfinished cars. UpdateStanding picks those two cars. UpdateFollow
 * speeds the group up when the player pulls ahead of its leader, and UpdateWait slows it when its
 * last car runs far ahead. Both share one speedMode, so only one adjustment is active at a time,
 * and Update chooses per type which of them apply.
 */
using UnityEngine;

public class StrategyGroup
{
	/// <summary>
	/// These compare PassDistance gaps; the restore threshold gives hysteresis, so a mode does not
	/// flip back at the same gap that set it.
	/// </summary>
	private const float SPEED_DISTANCE_UP			= 30.0f;
	private const float SPEED_DISTANCE_UP_RESTORE	= 10.0f;
	private const float SPEED_DISTANCE_DOWN1		= 50.0f;
	private const float SPEED_DISTANCE_DOWN2		= 75.0f;
	private const float SPEED_DISTANCE_DOWN3		= 100.0f;

    private const float CHECKPOINT_DISTANCE_NORMAL = 2f / 3f;
    private const float CHECKPOINT_DISTANCE_OUT = 5f / 9f;
    private const float CHECKPOINT_NEER_ENDPOINT = 300f;

	private enum SpeedMode {
		UP = 0,
		NORMAL,
		DOWN1,
		DOWN2,
		DOWN3
	};

	
	private WMCar[]  cars			= new WMCar[8];
	private int		 carCount		= 0;
	private int		 firstAiIndex	= 0;
	private int		 lastAiIndex    = 0;
    private float    checkPointDistance = 0;
    private float neerEndPointDistance = 0;
	
	private SpeedMode	speedMode		= SpeedMode.NORMAL;
	private WMCar		hero			= null;
	
	/// <summary>
	/// Indexed by SpeedMode, so the enum order and this array must stay aligned.
	/// </summary>
	private static float[] speedRatios = {1.1f, 1.0f, 0.9f, 0.8f, 0.7f};
	
	private WMCar.CarType		groupType	= WMCar.CarType.NONE;
	
	public StrategyGroup(WMCar.CarType type, RaceManager raceMgr) {
		hero		= raceMgr.racer;
		groupType	= type;
        // This is the total race distance. A road of 1500 and 2 circles gives 3000, a neer point
        // of 2700 and a checkpoint of 2000, or about 1667 for AI_MID in OutRun.
        // neerEndPointDistance is taken before the scaling.
        checkPointDistance = raceMgr.raceway.RoadLength * RaceManager.levelConfig.circles;
        neerEndPointDistance = checkPointDistance - CHECKPOINT_NEER_ENDPOINT;
        Debug.Log("StrategyGroup:" + checkPointDistance +", neer:" + neerEndPointDistance);
        if (groupType == WMCar.CarType.AI_MID && LevelInfoManager.GetSelectedLevelInfo().RaceType.Id == (int)LevelTypeConfig.LevelType.OutRun) {
            checkPointDistance *= CHECKPOINT_DISTANCE_OUT;
        } else
        {
            checkPointDistance *= CHECKPOINT_DISTANCE_NORMAL;
        }
        
        		// Only the first PlayerCount cars are scanned, and the fixed array holds at most
        		// eight matches.
        		for (int i = 0, playerCount = raceMgr.PlayerCount; i < playerCount; ++ i) {
			if (type == raceMgr.cars[i].carType) {
				cars[carCount++] = raceMgr.cars[i];
			}
		}
        Debug.Log("StrategyGroup:" + groupType +" =  " +  carCount + "," + checkPointDistance + "," + raceMgr.raceway.RoadLength);
	}
    public int iddd;
	public void Reset () {
		speedMode = SpeedMode.NORMAL;
	}
	
	private void SetSpeedMode(SpeedMode mode) {
		Debug.Log("SetSpeedMode:" + mode);
		speedMode = mode;
		SetVelocityRatio(speedRatios[(int)mode]);
	}
	
	private void SetVelocityRatio(float r) {
        for (var i = 0; i < carCount; ++ i) {
			cars[i].VelocityRatio = r;
        }
	}
	
	public void AutoN2OTest() {
		for ( int i = 0; i < carCount; ++ i) {
			cars[i].AutoN2O();
		}
	}
	
	/// <summary>
	/// firstAiIndex ends on the unfinished car with the smallest standing and lastAiIndex on the
	/// largest; both are -1 if every car has finished.
	/// </summary>
	private void UpdateStanding() {
		int firstIndex = 0;
		while(true) {
		if (firstIndex >= carCount) {
				firstAiIndex = lastAiIndex = -1;
                break;
			}
			if (!cars[firstIndex].RaceFinished) {
				firstAiIndex = lastAiIndex = firstIndex;
				break;
			} else {
				firstIndex ++;
			}
		}
		
		if (firstIndex < carCount) {
			++ firstIndex;
            for (; firstIndex < carCount; ++firstIndex)
            {
				if (cars[firstIndex].RaceFinished) {
					continue;
				}
				if (cars[firstIndex].standing > cars[lastAiIndex].standing) {
					lastAiIndex = firstIndex;
				}
                else if (cars[firstIndex].standing < cars[firstAiIndex].standing)
                {
					firstAiIndex = firstIndex;
				} 
			}
		}
	}
	
	private void UpdateFollow() {
		WMCar car = cars[firstAiIndex];
		
		// If the player is 35 ahead of the leader, the mode goes from NORMAL to UP (ratio 1.1). It
		// returns to NORMAL only once the leader is more than 10 ahead of the player.
		float deltaDistance = hero.PassDistance - car.PassDistance;
		if (speedMode == SpeedMode.NORMAL && deltaDistance > SPEED_DISTANCE_UP) {
			SetSpeedMode(SpeedMode.UP);
        }
        else if (speedMode == SpeedMode.UP && deltaDistance < -SPEED_DISTANCE_UP_RESTORE)
        {
			SetSpeedMode(SpeedMode.NORMAL);
		}
	}
	
	private void StopFollow() {
		if (speedMode == SpeedMode.UP) {
			SetSpeedMode(SpeedMode.NORMAL);
		}
	}
	
	private void UpdateWait() {
		WMCar car = cars[lastAiIndex];
		
		// If the trailing car is 60 ahead of the player, the group drops to DOWN1 (ratio 0.9). It
		// returns to NORMAL once the player is more than 10 ahead of that car.
		float deltaDistance = hero.PassDistance - car.PassDistance;
		if (speedMode == SpeedMode.NORMAL && deltaDistance < -SPEED_DISTANCE_DOWN1) {
			SetSpeedMode(SpeedMode.DOWN1);
		} else if (speedMode == SpeedMode.DOWN1 && deltaDistance > SPEED_DISTANCE_UP_RESTORE) {
			SetSpeedMode(SpeedMode.NORMAL);
		}
	}
	
	private void StopWait() {
		if (speedMode >= SpeedMode.DOWN1) {
			SetSpeedMode(SpeedMode.NORMAL);
		}
	}
	
	/// <summary>
	/// AI_HARD follows until its leader nears the end and waits until the player reaches the
	/// checkpoint. AI_MID always waits and follows until the player reaches the checkpoint. Any
	/// other type only waits.
	/// </summary>
	public void Update() {
		if (carCount >= 1) {
			UpdateStanding();
            if (firstAiIndex != -1)
            {
				switch (groupType) {
				case WMCar.CarType.AI_HARD:
                    WMCar car = cars[firstAiIndex];				
					
					 if (car.PassDistance < neerEndPointDistance) {
					 	UpdateFollow();
					 } else {
					 	StopFollow();
					 }
					
					if (hero.PassDistance < checkPointDistance) {
						UpdateWait();
					} else {
						StopWait();
					}
					break;
				case WMCar.CarType.AI_MID:
					UpdateWait();
				
					if (hero.PassDistance < checkPointDistance) {
						UpdateFollow();
					} else {
						StopFollow();
					}
					break;
				default:
					UpdateWait();
					break;
				}
			}
		}
	}
}
