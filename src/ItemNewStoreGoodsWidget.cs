using UnityEngine;

/// <summary>
/// One N2O pack of the N2O shop on the pause screen: its amount and coin price, and a buy button.
/// When the coins are short the buy-with-coin dialog offers coins.
/// </summary>
public class ItemNewStoreGoodsWidget : MonoBehaviour
{
	public UILabel labelAmount;

	public UILabel labelPrice;

	public LabelButtonWidget btnBuy;

	private ShopInfo info;

	private UIEventListener.VoidDelegate delResume;

	public void Init(AbstractController parentController, ShopInfo info, int index, UIEventListener.VoidDelegate delResume)
	{
		this.info = info;
		this.delResume = delResume;
		labelAmount.text = "x" + info.GoodAmountOrId;
		labelPrice.text = info.BuyInfo.price.ToString();
		btnBuy.SetDelegate(Buy);
	}

	/// <summary>
	/// A pack bought goes on with the race.
	/// </summary>
	private void Buy(GameObject button)
	{
		if (info.BuyInfo.priceType == BuyInfo.COIN && info.BuyInfo.price > GameSettings.CountCoin)
		{
			ComponentConstant.CreateDialogBuyWithCoin(info.BuyInfo.price);
			return;
		}
		BuyInfoModel.Buy(info.BuyInfo, 9999, LevelInfoManager.GetSelectedLevelInfo().Id, null, (string msg) => {
			NewTitleBarInfoWidget.UpdateDataAfterGetReward();
			if (delResume != null)
			{
				delResume(null);
			}
		});
	}
}
