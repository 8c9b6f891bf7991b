/*
 * Configures an AI-driven car from its vehicle's aiInfo record and reacts to race events with
 * those settings. Setup reads a pacing type, three on/off flags, a turn setting and a nitro
 * budget, and Reset restores the nitro budget between races. When a flag equals 1, the matching
 * follow, side-hit or front-block event is handed to the DriverAuto driver. AutoN2O starts nitro
 * when the player's racer is far enough ahead, and ends it once this car is far ahead or near the
 * end of the road. The collision callbacks scale addVelocity once on layer-22 contact and re-arm
 * that when the contact ends.
 */
using UnityEngine;

public class WMCar_AI : WMCar
{
	public enum RhythmType
	{
		Lead,
		Stale,
		Surpass
	}

	public RhythmType rhythmType;

	private int sideCrash;

	private int frontBlock;

	private int followEscape;

	private int savedN2OCount;

	private float distance13;

	private float distance23;

	private float turnDecay;

	private VehicleInfo vehicleInfo;

	/// <summary>
	/// Latch for layer-22 contacts: OnCollisionEnter scales addVelocity only while it is true and
	/// then clears it, and OnCollisionExit sets it again, so a lasting contact slows the car once.
	/// </summary>
	private bool canCollision = true;

	public override void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive)
	{
		base.Setup(id, info, raceMgr, autoDrive);
		vehicleInfo = info;
		// Any value other than "Lead" or "Stale", null included, becomes Surpass. Only Surpass
		// computes the thirds of the whole race distance: a road length of 3000 with 3 circles
		// gives 3000 and 6000.
		if (info.aiInfo.AIRhythmType == "Lead")
		{
			rhythmType = RhythmType.Lead;
		}
		else if (info.aiInfo.AIRhythmType == "Stale")
		{
			rhythmType = RhythmType.Stale;
		}
		else
		{
			rhythmType = RhythmType.Surpass;
			distance13 = (float)raceMgr.raceway.RoadLength * (float)RaceManager.levelConfig.circles / 3f;
			distance23 = distance13 * 2f;
		}
		sideCrash = info.aiInfo.AICrush;
		frontBlock = info.aiInfo.AIBlock;
		followEscape = info.aiInfo.AIUnfollow;
		turnDecay = info.aiInfo.AIRotate;
		savedN2OCount = info.aiInfo.AIN2OAmount;
		stockNitro.Refresh(savedN2OCount);
		// Scales driftDecay by 11 minus AIRotate: AIRotate 3 multiplies it by 8, and AIRotate 11
		// zeroes it.
		driftDecay *= 11f - turnDecay;
		carType = (WMCar.CarType)info.aiInfo.AIGroup;
	}

	public override void Reset()
	{
		base.Reset();
		if (stockNitro != null)
		{
			// Restores the configured budget, so nitro spent in one race does not carry into the
			// next.
			savedN2OCount = vehicleInfo.aiInfo.AIN2OAmount;
			stockNitro.Refresh(savedN2OCount);
		}
	}

	protected override void OnSetupComponent(Transform comp)
	{
		base.OnSetupComponent(comp);
	}

	protected override void OnBeFollowed(WMCar other)
	{
		base.OnBeFollowed(other);
		// Each flag acts only when it is exactly 1. The cast requires carDriver to be a
		// DriverAuto, otherwise it throws InvalidCastException.
		if (followEscape == 1)
		{
			((DriverAuto)carDriver).EscapeFollow(other);
		}
	}

	public override void HitCar(WMCar other)
	{
		if (sideCrash == 1)
		{
			((DriverAuto)carDriver).HitCar(other);
		}
	}

	public override void BlockCar(WMCar other)
	{
		if (frontBlock == 1)
		{
			((DriverAuto)carDriver).FrontBlock(other);
		}
	}

	public override void AutoN2O()
	{
		if (RaceFinished)
		{
			return;
		}
		if (!((Prop_NitroAI)stockNitro).powerNitroActived)
		{
			// With no boost active, no new boost starts within endDistance of the end of the road.
			if (PassDistance + AdController.instance.aiN20Info.endDistance > raceMgr.raceway.RoadLength)
			{
				return;
			}
			// Positive when the player's racer is ahead: racer at 1200 and this car at 1000 gives
			// 200.
			float behindDistance = raceMgr.racer.PassDistance - PassDistance;
			// The saved count and the cooldown both gate firing: a count of 0 never fires, and -1
			// (refilled by UpdateN2OCount) fires while the stock has refills.
			if (behindDistance > AdController.instance.aiN20Info.behindDistance && (savedN2OCount > 0 || savedN2OCount == -1) && stockNitro.currentCoolTime <= 0f)
			{
				if (savedN2OCount > 0)
				{
					savedN2OCount--;
				}
				stockNitro.FireProp();
			}
		}
		else
		{
			// While boosting, the boost ends once this car is more than stopN20Disance ahead of
			// the racer or has entered the end zone. Both checks can call EndProp in the same
			// frame.
			float aheadDistance = PassDistance - raceMgr.racer.PassDistance;
			if (aheadDistance > AdController.instance.aiN20Info.stopN20Disance)
			{
				stockNitro.EndProp();
			}
			if (PassDistance + AdController.instance.aiN20Info.endDistance > raceMgr.raceway.RoadLength)
			{
				stockNitro.EndProp();
			}
		}
	}

	public void UpdateN2OCount()
	{
		// Only the unlimited (-1) mode adds a refill. A positive or zero budget is left unchanged.
		if (savedN2OCount == -1)
		{
			stockNitro.Add(1);
		}
	}

	protected void OnCollisionEnter(Collision collInfo)
	{
		_ = wayKnow.posInfo;
		// A layer-21 contact returns at once and skips any remaining contacts. Car-layer contacts
		// do nothing here.
		for (int i = collInfo.contacts.Length - 1; i >= 0; i--)
		{
			int layer = collInfo.contacts[i].otherCollider.gameObject.layer;
			switch (layer)
			{
			case 21:
				return;
			case RaceManager.LAYER_CAR:
				break;
			case 22:
				if (canCollision)
				{
					addVelocity *= BackAiInfoData.instance.mSubSpeed;
					canCollision = false;
				}
				break;
			}
		}
	}

	private void OnCollisionStay(Collision collInfo)
	{
	}

	private void OnCollisionExit(Collision collisionInfo)
	{
		_ = wayKnow.posInfo;
		for (int i = collisionInfo.contacts.Length - 1; i >= 0; i--)
		{
			int layer = collisionInfo.contacts[i].otherCollider.gameObject.layer;
			if (layer == 22)
			{
				canCollision = true;
			}
		}
	}
}
