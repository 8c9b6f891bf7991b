/*
 * Wires the buy-with-coin dialog's buttons to controller handlers. Confirm and Cancel first run
 * the caller's extra delegate stored on the view. Close then either plays the view's exit
 * animation and removes the dialog 0.2 seconds later, or removes it at once when scaling is off.
 * Watching a video ad grants 1000 coins. Afterwards the dialog is refreshed with a new suggested
 * coin pack for the remaining shortfall, or cancelled if the player now has enough coins.
 */
using UnityEngine;
using System;

public class DialogBuyWithCoinController : AbstractController 
{
	private DialogBuyWithCoinView dialogBuyWithCoinView;
    
    private void Awake()
    {
        dialogBuyWithCoinView = GetComponent<DialogBuyWithCoinView>();
        // These must be set in Awake, before the view's Start hands them to the buttons.
        dialogBuyWithCoinView.delConfirm = new UIEventListener.VoidDelegate(Confirm);
        dialogBuyWithCoinView.delCancel = new UIEventListener.VoidDelegate(Cancel);
		dialogBuyWithCoinView.delVideo = new UIEventListener.VoidDelegate(WatchVideo);
		
		DisableLevelView();
    }
		
	private void WatchVideo(GameObject button)
	{
		AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06, 9999,()=>{
			GameSettings.AddCountCoin(1000);
			RewardToastManager.toastItem.Clear();
			RewardToastManager.toastItem.Add(new reItem(rewardType.Coin, 1000, -1));
			if(UnityEngine.Object.FindObjectOfType<NewBtnCarModelManager>() != null)
			{
				RewardToastManager.RewardToast(UnityEngine.Object.FindObjectOfType<NewBtnCarModelManager>().panelroot.transform.parent.gameObject);
			}
			else
			{
				RewardToastManager.RewardToast(null);
			}
			NewTitleBarInfoWidget.UpdateDataAfterGetReward();
			// For example, if the item costs 5000 and the player now holds 3000, the lack is 2000
			// and a pack suited to 2000 is suggested.
			if(dialogBuyWithCoinView._productCoins > GameSettings.CountCoin)
			{
				int lackCoins = dialogBuyWithCoinView._productCoins - GameSettings.CountCoin;
				ShopInfo info = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(),lackCoins);
				BuyInfoModel.SetShopInfo(info);
				dialogBuyWithCoinView.UpdateData(dialogBuyWithCoinView._productCoins,info);
			}
			else
			{
				Cancel(dialogBuyWithCoinView.btnCancel.gameObject);
			}
		});
	}
	
    private void Confirm(GameObject button)
    {
		if(dialogBuyWithCoinView.delConfirmAdditional != null)
		{
			dialogBuyWithCoinView.delConfirmAdditional.Invoke(button);
		}
        Close();
    }
    
    private void Cancel(GameObject button)
    {
		if(dialogBuyWithCoinView.delCancelAdditional != null)
		{
			dialogBuyWithCoinView.delCancelAdditional.Invoke(button);
		}
        Close();
    }
    
    private void Close()
    {
		if(dialogBuyWithCoinView.ScaleAble)
		{
			dialogBuyWithCoinView.MoveOut();
			// The delay matches the 0.2 second fade in MoveOut.
			Invoke("CloseInvoke", 0.2f);
		}
		else
		{
			CloseInvoke();
		}
    }
	
	protected void CloseInvoke()
	{
		Remove();
	}
	
	
	/// <summary>
	/// The back key behaves exactly like the cancel button, including the caller's cancel delegate.
	/// </summary>
	public override void Back (GameObject button)
	{
		Cancel(button);
	}
}
