// Stands in for NGUI (the UI library) on this machine: UISprite keeps the name of its atlas sprite.
using UnityEngine;

public class UISprite : UIWidget
{
	[HideInInspector][SerializeField] protected string mSpriteName;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}
