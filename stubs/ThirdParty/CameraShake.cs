// Stands in for the Camera Shake asset (ThinksquirrelSoftware.Utilities) on this machine: src only
// derives from it, so it is empty.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
	public class CameraShake : MonoBehaviour
	{
	}
}
