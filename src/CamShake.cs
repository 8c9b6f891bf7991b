using UnityEngine;

/// <summary>
/// The race camera's shake effect (CarCamera.shake); nothing shakes it yet.
/// </summary>
public class CamShake : MonoBehaviour
{
}
