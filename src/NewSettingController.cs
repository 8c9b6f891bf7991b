using UnityEngine;

/// <summary>
/// Opens the settings popup (NewSettingView) under parent; its close and confirm buttons run
/// delClose and remove it.
/// </summary>
public static class NewSettingController
{
	public static GameObject Create(UIEventListener.VoidDelegate delClose, Transform parent)
	{
		GameObject setting = ComponentConstant.CreateUnder(Constant.RES_NEW_VIEW_SETTING, parent.gameObject);
		setting.GetComponent<NewSettingView>().delClose = (GameObject button) => {
			if (delClose != null)
			{
				delClose(button);
			}
			Object.Destroy(setting);
		};
		return setting;
	}
}
