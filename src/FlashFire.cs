using UnityEngine;

/// <summary>
/// The flash at the exhaust of a nitro flame (NitroFire.flashFire), tinted by the boost level.
/// </summary>
public class FlashFire : MonoBehaviour
{
	private const string COLOR_NAME = "_TintColor";

	public void SetColor(Color32 color)
	{
		gameObject.renderer.material.SetColor(COLOR_NAME, color);
	}
}
