// Stands in for NGUI (the UI library) on this machine: UIButton, a component the game looks up (no member of it is used).
using UnityEngine;

public class UIButton : MonoBehaviour { }
