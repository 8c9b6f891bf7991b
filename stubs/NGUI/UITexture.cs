// Stands in for NGUI (the UI library) on this machine: UITexture keeps its material.
using UnityEngine;

public class UITexture : UIWidget
{
	[HideInInspector][SerializeField] protected Material mMat;

	public Material material { get { return mMat; } set { mMat = value; } }
}
