// Stands in for NGUI (the UI library) on this machine: UIPanel keeps its depth.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[HideInInspector][SerializeField] protected int mDepth = 0;

	public int depth { get { return mDepth; } set { mDepth = value; } }
}
