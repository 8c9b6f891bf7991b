using UnityEngine;

/// <summary>
/// Base of the screen views.
/// </summary>
public class AbstractView : MonoBehaviour
{
	public void Hide(bool animate)
	{
		Destroy(gameObject);
	}
}
