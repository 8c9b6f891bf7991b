using UnityEngine;

/// <summary>
/// The full-screen nitro overlay of the race screen, tinted by the nitro that burns.
/// </summary>
public class ScreenNitro : MonoBehaviour
{
	public UITexture texture;

	public void setTextureColor(Color32 color)
	{
		texture.color = color;
	}
}
