using UnityEngine;

/// <summary>
/// A plain button of the race screen (pause, camera, input, exit); its UIButtonMessage calls the
/// race screen.
/// </summary>
public class RaceUI_Button : MonoBehaviour
{
}
