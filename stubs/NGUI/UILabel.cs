// Stands in for NGUI (the UI library) on this machine: UILabel keeps its text (null becomes "", as in NGUI).
using UnityEngine;

public class UILabel : UIWidget
{
	[HideInInspector][SerializeField] protected string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
