using UnityEngine;

/// <summary>
/// Creates the common dialogs and the text screens built on them (help, service, about, sign-in).
/// </summary>
public static class ComponentConstant
{
	public const string TITLE_BUY_WITH_COIN = "Not enough coins";

	private static GameObject dialogArchive;

	/// <summary>
	/// Instantiates a Resources prefab under parent (the object tagged PanelRoot when null).
	/// </summary>
	public static GameObject CreateUnder(string path, GameObject parent)
	{
		GameObject obj = (GameObject)Object.Instantiate(Resources.Load(path));
		if (parent == null)
		{
			parent = GameObject.FindGameObjectWithTag(Constant.TAG_PANEL_ROOT);
		}
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		return obj;
	}

	/// <summary>
	/// Hides tutorial hint step and shows the next one; returns the new step.
	/// </summary>
	public static int ShowNextHint(GameObject[] hints, int step)
	{
		if (step < hints.Length)
		{
			hints[step].SetActive(false);
		}
		step++;
		if (step < hints.Length)
		{
			hints[step].SetActive(true);
		}
		return step;
	}

	/// <summary>
	/// Opens a common-dialog prefab with a title and text. Confirm runs delConfirm and closes; cancel
	/// and close run delCancel and close.
	/// </summary>
	public static DialogCommonController CreateCommon(string path, GameObject parent, string title, string content,
		UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		GameObject obj = CreateUnder(path, parent);
		DialogCommonController dialog = obj.GetComponent<DialogCommonController>();
		DialogCommonView view = obj.GetComponent<DialogCommonView>();
		view.SetText(title, content);
		view.delConfirmAdditional = (GameObject button) => {
			if (delConfirm != null)
			{
				delConfirm(button);
			}
			dialog._Close();
		};
		view.delCancelAdditional = delCancel;
		return dialog;
	}

	public static void CreateDialog(GameObject parent, AbstractController controller, string title, string content,
		UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		controller.PushView(CreateCommon(Constant.RES_DIALOG_COMMON, parent, title, content, delConfirm, delCancel));
	}

	/// <summary>
	/// Tells that productCoins coins are needed and offers the coin pack that makes up the lack
	/// (bought through the platform's billing).
	/// </summary>
	public static void CreateDialogBuyWithCoin(int productCoins)
	{
		ShopInfo suggest = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(), productCoins - GameSettings.CountCoin);
		BuyInfoModel.SetShopInfo(suggest);
		GameObject obj = CreateUnder(Constant.RES_DIALOG_BUYWITHCOIN, null);
		obj.GetComponent<DialogBuyWithCoinView>().InitDialog(CommonController.instance, TITLE_BUY_WITH_COIN, productCoins, suggest,
			(GameObject button) => BuyInfoModel.Buy(suggest.BuyInfo, 9999, 9999, null, (string msg) => NewTitleBarInfoWidget.UpdateDataAfterGetReward()),
			null, 3);
	}

	/// <summary>
	/// Shows the player's rank (archivement); RemoveDialogArchive closes it.
	/// </summary>
	public static void CreateArchiveDialog(GameObject parent, AbstractController controller, UIEventListener.VoidDelegate delClose)
	{
		RemoveDialogArchive();
		DialogCommonController dialog = CreateCommon(Constant.RES_DIALOG_ARCHIVE, parent, i18n.GetString(231),
			ArchiveInfoManager.GetCurrentArchivement().ArchiveName, delClose, delClose);
		dialogArchive = dialog.gameObject;
		controller.PushView(dialog);
	}

	public static void RemoveDialogArchive()
	{
		if (dialogArchive != null)
		{
			Object.Destroy(dialogArchive);
			dialogArchive = null;
		}
	}
}
