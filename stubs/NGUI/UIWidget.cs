// Stands in for NGUI (the UI library) on this machine: UIWidget, the base of labels, sprites and
// textures. It keeps its state (color, alpha, depth, size) and draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[HideInInspector][SerializeField] protected Color mColor = Color.white;
	[HideInInspector][SerializeField] protected int mDepth = 0;
	[HideInInspector][SerializeField] protected int mWidth = 100;
	[HideInInspector][SerializeField] protected int mHeight = 100;

	public GameObject cachedGameObject { get { return gameObject; } }

	public Transform cachedTransform { get { return transform; } }

	public Color color { get { return mColor; } set { mColor = value; } }

	/// <summary>The alpha of the widget's color.</summary>
	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public int width { get { return mWidth; } set { mWidth = value; } }

	public int height { get { return mHeight; } set { mHeight = value; } }
}
