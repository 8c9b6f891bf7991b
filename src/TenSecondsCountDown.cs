using UnityEngine;

/// <summary>
/// The race screen's last-ten-seconds countdown label.
/// </summary>
public class TenSecondsCountDown : MonoBehaviour
{
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
