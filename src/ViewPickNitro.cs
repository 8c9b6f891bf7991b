/*
 * Tutorial step prompting a nitro pickup: it is needed until shown twice or a first-lap pickup
 * happens, then marks its guide finished.
 */
using UnityEngine;

public class ViewPickNitro : AbstractTutorialView
{
	public float[] stepDistances;
	
	void OnEnable() {
		if(tc.viewIndex == 2) {
			showDistance = stepDistances[1];
		}
		tc.ShowMsgBox(1, 587, 588, 589, 590, 583);
	}
	
	public override bool NeedShow()
	{
		if (ShowCount < 2 && tc.raceMgr.racer.register.laps[0].n2oPickCount == 0)
		{
			return true;
		}
		
		RaceConst.GuideFinished_LEVEL_11 = true;
		return false;
	}
}
