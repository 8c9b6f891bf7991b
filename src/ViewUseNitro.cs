/*
 * Nitro tutorial step showing the nitro control and screen collider while active; disabling it
 * marks the level 12 guide done.
 */
using UnityEngine;

public class ViewUseNitro : AbstractTutorialView
{
	public UILabel labelNitro;
	
	void Awake() {
		labelNitro.text = i18n.GetString (631);
	}
	
	void OnEnable()
	{
		tc.ShowControl_Nitro(true);
		tc.EnableScreenCollider(true, 0.5f);
	}
    
    void OnDisable()
    {
		tc.EnableScreenCollider(false, 0.5f);
        RaceConst.GuideFinished_LEVEL_12 = true;
    }
}
