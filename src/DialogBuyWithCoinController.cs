using UnityEngine;
using System;

public class DialogBuyWithCoinController : AbstractController 
{
	private DialogBuyWithCoinView dialogCommonView;
    
    private void Awake()
    {
        dialogCommonView = GetComponent<DialogBuyWithCoinView>();
        dialogCommonView.delConfirm = new UIEventListener.VoidDelegate(Confirm);
        dialogCommonView.delCancel = new UIEventListener.VoidDelegate(Cancel);
		dialogCommonView.delVideo = new UIEventListener.VoidDelegate(WatchVideo);
		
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
			if(dialogCommonView._productCoins > GameSettings.CountCoin)
			{
				int num = dialogCommonView._productCoins - GameSettings.CountCoin;
				ShopInfo info = ShopInfoManager.GetSuitedShopInfo(ShopInfoManager.ShopType.SHOP_COIN.ToString(),num);
				BuyInfoModel.SetShopInfo(info);
				dialogCommonView.UpdateData(dialogCommonView._productCoins,info);
			}
			else
			{
				Cancel(dialogCommonView.btnCancel.gameObject);
			}
		});
	}
	
    private void Confirm(GameObject button)
    {
		if(dialogCommonView.delConfirmAdditional != null)
		{
			dialogCommonView.delConfirmAdditional.Invoke(button);
		}
        Close();
    }
    
    private void Cancel(GameObject button)
    {
		if(dialogCommonView.delCancelAdditional != null)
		{
			dialogCommonView.delCancelAdditional.Invoke(button);
		}
        Close();
    }
    
    private void Close()
    {
		if(dialogCommonView.ScaleAble)
		{
			dialogCommonView.MoveOut();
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
	
	
	public override void Back (GameObject button)
	{
		Cancel(button);
	}
}
