/*
 * Nitro tutorial step, shown only if the base check passes and nitro point 3 exists; disabling it
 * marks its guide done.
 */
using UnityEngine;

public class ViewPickNitroAdvance : AbstractTutorialView
{
	void OnEnable() {
		tc.ShowMsgBox(1, 619, 620, 622, 623, 621);
	}
	
	public override bool NeedShow()
	{
		return base.NeedShow() && tc.raceMgr.npm.IsNitroPointExists(3);
	}
	
	void OnDisable() {
		RaceConst.GuideFinished_LEVEL_34 = true;
	}
}
