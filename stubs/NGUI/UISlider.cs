// Stands in for NGUI (the UI library) on this machine: UISlider keeps its value (0..1) and full size.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[HideInInspector][SerializeField] protected float mValue = 1f;
	[HideInInspector][SerializeField] protected Vector2 mFullSize = Vector2.zero;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }

	public Vector2 fullSize { get { return mFullSize; } set { mFullSize = value; } }
}
