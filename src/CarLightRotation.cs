using UnityEngine;

/// <summary>
/// The turning light over the showroom car; hidden when the car is replaced.
/// </summary>
public class CarLightRotation : MonoBehaviour
{
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
