using UnityEngine;

/// <summary>
/// A short message that fades out over a panel and then removes itself.
/// </summary>
public static class ToastWidget
{
	public const float TIME_SHOW = 2f;

	public static void Toast(GameObject parentPanel, string msg)
	{
		GameObject toast = (GameObject)Object.Instantiate(Resources.Load(Constant.RES_ITEM_TOAST));
		toast.transform.parent = parentPanel.transform;
		toast.transform.localPosition = Vector3.zero;
		toast.GetComponentInChildren<UILabel>().text = msg;
		TweenAlpha fade = toast.AddComponent<TweenAlpha>();
		fade.from = 1;
		fade.to = 0;
		fade.duration = TIME_SHOW;
		EventDelegate.Add(fade.onFinished, () => Object.Destroy(toast));
	}
}
