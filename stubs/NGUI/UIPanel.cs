// Stands in for NGUI (the UI library) on this machine: UIPanel keeps its depth and alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[HideInInspector][SerializeField] protected int mDepth = 0;
	[HideInInspector][SerializeField] protected float mAlpha = 1f;

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}
