using UnityEngine;

public class ViewTalk : AbstractTutorialView
{
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Mode 0 message box, unlike the mode 1 boxes in the advanced lessons.
	/// </summary>
	void OnEnable() {
		tc.ShowMsgBox(0, 578, 579, 584, 585, 583);
	}
}
