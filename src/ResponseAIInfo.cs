/*
 * Turns the server's list of AI opponent entries into AIInfoMatch objects for a race, one per list
 * index. GetAIInfoMatchById reads the car, paint, car level, nitro count and name from the entry.
 * It derives the group, compensation and rhythm values from the index and the rotate value from
 * the crash count.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResponseAIInfo : ResponseQueryBase
{
	public List<EntityAwardRankAIInfo> aiList { get; set; }

	int GetRotate(int index)
	{
		// Each two crashes take one off a base of 10, with a floor of 5; e.g. crashCount 7 gives
		// 10-3=7, and crashCount 12 gives 4, which is raised to 5.
		int r = 10 - aiList[index].crashCount.Value/2;
		if (r<5)
		{
			r = 5;
		}
		return r;
	}

	int GetGroup(int index)
	{
		if (index <=1)
		{
			return 2;
		}
		else if (index <=4)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	int GetCompensate(int index)
	{
		if (index <=4)
		{
			return 0;
		}
		else
		{
			return -1;
		}
	}

	string GetRhythmType(int index)
	{
		switch (index)
		{
		case 1:
		case 3:
			return "Surpass";
		case 0:
		case 2:
		case 5:
			return "Stale";
		}
		return "Lead";
	}

	public AIInfoMatch GetAIInfoMatchById(int index)
	{
		// Returns null for a negative or too-large index or a missing list, so callers must check
		// the result.
		if (index < 0 || aiList == null || index >=  aiList.Count)
		{
			return null;
		}
		int aiId = 441+index;
		int gId = 23442+ index;
		int difficulty = 0;
		int speedLvl = 8;
		int carId = CarInfoManager.GetCarIdByGID(aiList[index].carId.Value);
		int paintId =  PaintInfoManager.GetPaintIdByGid(aiList[index].carPaint.Value);
		int group = GetGroup(index);
		int compensate = GetCompensate(index);
		string rhythmType = GetRhythmType(index);
		int rotate = GetRotate(index);
		int n20Count = aiList[index].n2oCount.Value;
		int maxSpeed = CarInfoManager.GetCarMaxSpeed(carId,aiList[index].carLevel.Value);
		int accele = CarInfoManager.GetCarAccele(carId,aiList[index].carLevel.Value);

		AIInfoMatch ai = new AIInfoMatch(aiId,gId,difficulty,speedLvl,carId,paintId,
		                                 group,compensate,rotate,n20Count,rhythmType,
		                                 0,0,0,
		                                 maxSpeed,accele);

		RoleInfoMatch role = new RoleInfoMatch();
		role.SetName(aiList[index].aiName);
		
		ai.SetRoleInfo(role);
		
		return ai;
	}

}
