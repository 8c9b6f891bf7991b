using UnityEngine;

/// <summary>
/// The result screen's reward buttons: whether the race was won, and the panel the reward toasts
/// and the video bag open over.
/// </summary>
public class NewBtnCarModelManager : MonoBehaviour
{
	public bool isWin;

	public GameObject panelroot;
}
