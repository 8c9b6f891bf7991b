/*
 * Runs the N2O pause panel. It uses the resume callback that the controller's Init stores before
 * Start runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewN2OPauseView : AbstractView
{
	public GameObject panelRoot;

	public LabelButtonWidget btnResume;

	public LabelButtonWidget btnVideoN20;

	public ItemNewStoreGoodsWidget[] n2oWidget;

	public AbstractController parentController;

	public UIEventListener.VoidDelegate delResume;

	public UILabel labelTitle;

	private GameObject soundBackground;

	public static bool isCanShow;

	private bool bMusicOn = true;

	private bool bSoundOn = true;

	private void Start()
	{
		btnResume.SetDelegate(delResume);
		btnResume.SetLabel(121);
		labelTitle.text = i18n.GetString(127);
		// The video button is shown and wired only while the static isCanShow is true.
		if (isCanShow)
		{
			btnVideoN20.gameObject.SetActive(value: true);
			btnVideoN20.SetDelegate(Btn_VideoN20);
		}
		else
		{
			btnVideoN20.gameObject.SetActive(value: false);
		}
		Init();
	}

	/// <summary>
	/// A video watched gives N2O and goes on with the race, as a pack bought does.
	/// </summary>
	public void Btn_VideoN20(GameObject obj)
	{
		AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06, 9999, () => {
			GameSettings.AddCountN2O(AdController.instance.videoN2O);
			delResume(null);
		});
	}

	private void Init()
	{
		// Pairs widget i with entry i of the N2O shop list, so the list needs at least as many
		// entries as there are widgets. Each widget also gets the parent controller, its slot
		// index and the resume callback.
		List<ShopInfo> shopInfoByShopType = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());
		for (int i = 0; i < n2oWidget.Length; i++)
		{
			n2oWidget[i].Init(parentController, shopInfoByShopType[i], i, delResume);
		}
	}
}
