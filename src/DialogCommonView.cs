using UnityEngine;

/// <summary>
/// The common dialog: a title, a text, confirm and cancel (and close) buttons, and an optional
/// video button. DialogCommonController sets delConfirm, delCancel and delClose in its Awake; the
/// caller's handlers go in the *Additional delegates.
/// </summary>
public class DialogCommonView : MonoBehaviour
{
	public GameObject panMain;

	public UILabel labelTitle;
	public UILabel labelContent;

	public LabelButtonWidget btnConfirm;
	public LabelButtonWidget btnCancel;
	public LabelButtonWidget btnClose;
	public LabelButtonWidget btnVideo;

	public UIEventListener.VoidDelegate delConfirm;
	public UIEventListener.VoidDelegate delCancel;
	public UIEventListener.VoidDelegate delClose;

	public UIEventListener.VoidDelegate delConfirmAdditional;
	public UIEventListener.VoidDelegate delCancelAdditional;

	/// <summary>
	/// When set, the video button is shown and calls it.
	/// </summary>
	public UIEventListener.VoidDelegate delVideo;

	public bool ScaleAble
	{
		get { return panMain.GetComponent<SwitchScaleWidget>().scaleAble; }
	}

	void Start()
	{
		btnConfirm.SetDelegate(delConfirm);
		btnConfirm.SetLabel(3);
		btnCancel.SetDelegate(delCancel);
		btnCancel.SetLabel(4);
		btnClose.SetDelegate(delClose);
		btnVideo.gameObject.SetActive(delVideo != null);
		btnVideo.SetDelegate(delVideo);
	}

	public void SetText(string title, string content)
	{
		labelTitle.text = title;
		labelContent.text = content;
	}

	public void MoveOut()
	{
		panMain.GetComponent<SwitchScaleWidget>().Out();
	}
}
