// Stands in for NGUI (the UI library) on this machine: UITexture keeps its material and texture.
using UnityEngine;

public class UITexture : UIWidget
{
	[HideInInspector][SerializeField] protected Material mMat;
	[HideInInspector][SerializeField] protected Texture mTexture;

	public Material material { get { return mMat; } set { mMat = value; } }

	/// <summary>The texture set on the widget, else its material's.</summary>
	public Texture mainTexture
	{
		get
		{
			if (mTexture != null) return mTexture;
			if (mMat != null) return mMat.mainTexture;
			return null;
		}
		set { mTexture = value; }
	}
}
