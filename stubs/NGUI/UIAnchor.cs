// Stands in for NGUI (the UI library) on this machine: UIAnchor keeps its pixel offset (nothing is laid out).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset = Vector2.zero;
}
