// Stands in for NGUI (the UI library) on this machine: UIWidget, the base of labels, sprites and
// textures. It keeps its color and alpha and draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[HideInInspector][SerializeField] protected Color mColor = Color.white;

	public GameObject cachedGameObject { get { return gameObject; } }

	public Transform cachedTransform { get { return transform; } }

	public Color color { get { return mColor; } set { mColor = value; } }

	/// <summary>The alpha of the widget's color.</summary>
	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}
}
