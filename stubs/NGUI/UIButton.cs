// Stands in for NGUI (the UI library) on this machine: UIButton, whose isEnabled is the component's enabled.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled { get { return enabled; } set { enabled = value; } }
}
