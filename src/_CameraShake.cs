/*
 * Adds CameraShake, unchanged, to the Utilities/Camera Shake component menu.
 */
using ThinksquirrelSoftware.Utilities;
using UnityEngine;

[AddComponentMenu("Utilities/Camera Shake")]
public class _CameraShake : CameraShake
{
   
}
