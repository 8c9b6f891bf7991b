/*
 * Holds the buy-with-coin dialog's widgets and the delegates that the controller and the caller
 * plug in. InitDialog fills the labels from the current coin count, the price and a suggested shop
 * pack, and stores the caller's confirm and cancel delegates. UpdateData reruns it with the stored
 * title, delegates and confirm label. Start hands delConfirm, delCancel and delVideo to the
 * buttons, so they must be set before Start runs.
 */
using UnityEngine;

public class DialogBuyWithCoinView : AbstractView
{
	private CommonController commonController;
    
    public UITexture mask;
    
    public GameObject panMain;
	
	public UILabel title;
    public UILabel titleCurrentCoin;
    public UILabel labelCurrentCoin;
    public UILabel titleLackCoin;
    public UILabel labelLackCoin;
    public UILabel titleSuggestCoin;
    public UILabel labelSuggestCoin;
    
	public LabelButtonWidget btnConfirm;
    public LabelButtonWidget btnCancel; 
    public LabelButtonWidget btnVideo; 

    public UIEventListener.VoidDelegate delConfirm;
    public UIEventListener.VoidDelegate delCancel;
    public UIEventListener.VoidDelegate delVideo;
    
    public UIEventListener.VoidDelegate delConfirmAdditional;
    public UIEventListener.VoidDelegate delCancelAdditional;
    public UIEventListener.VoidDelegate delVideoAdditional;

    public CommonController CommonController {
		get {
			return commonController;
		}
	}
    
    public int _productCoins;
    public int _confirm;
    /// <summary>
    /// Starts true; only DisableScale sets it to false, and nothing in this class sets it back.
    /// </summary>
    private bool scaleAble = true;

    public bool ScaleAble {
		get {
			return scaleAble;
		}
	}
    
    public void InitDialog(CommonController commonController, string title, int productCoins, ShopInfo suggest,
        UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel, int confirmStr)
    {
		_productCoins = productCoins;
		_confirm = confirmStr;
		this.commonController = commonController;
        delConfirmAdditional = delConfirm;
		delCancelAdditional = delCancel;
		this.title.text = title;
		btnCancel.SetLabel(520);
		btnConfirm.SetLabel(confirmStr);
		titleCurrentCoin.text = i18n.GetString(517);
		titleLackCoin.text = i18n.GetString(518);
		titleSuggestCoin.text = i18n.GetString(519);
		labelCurrentCoin.text = string.Format(i18n.GetString(523),GameSettings.CountCoin);
		// For example, a price of 5000 with 3000 coins on hand formats 5000 and a shortfall of
		// 2000.
		labelLackCoin.text = string.Format(i18n.GetString(524), productCoins,productCoins - GameSettings.CountCoin);
		// PharseCurrency is divided by 100f, so a value of 600 prints as 6.
		string contentWord = string.Format(i18n.GetString(525), suggest.PharseCurrency / 100f, suggest.GoodAmountOrId);
		int currentPayPointID = PaymentSettings.GetPayPointFromBuyID(suggest.Id);
		ProductInfo payProductInfo = null;
		// The product's own price text is used only for a valid pay point on pay way 524288 with a
		// pay code other than "0000". Otherwise the PharseCurrency amount is shown, prefixed with
		// "USD " on that same pay way.
		if((currentPayPointID != -1)&&(Payment.CurrentPayWay == 524288))
		{
			string payPointID = ((PayAnd_Intouch)Payment.PayPlugin).GetPayCode(currentPayPointID);
			if(!payPointID.Equals("0000"))
				payProductInfo = ProductInfoManager.GetInstance().GetProduct(payPointID);
		}
		if(payProductInfo != null)
		{
			contentWord = string.Format(i18n.GetString(525), payProductInfo.PriceWord, suggest.GoodAmountOrId);
		}
		else
		{
			contentWord = Payment.CurrentPayWay != 524288?string.Format(i18n.GetString(525), suggest.PharseCurrency / 100f, suggest.GoodAmountOrId):string.Format(i18n.GetString(525), "USD "+suggest.PharseCurrency / 100f, suggest.GoodAmountOrId);
		}
		labelSuggestCoin.text = contentWord;
		// Invoke runs on scaled time, so at timeScale 0 the controller's delayed close would never
		// fire; turning scaling off makes Close remove the dialog at once.
		if(Time.timeScale < 1)
		{
			DisableScale();
		}
    }
	
	public void UpdateData(int coins,ShopInfo _suggest)
	{
		// Reuses the stored title text and delegates, so only the price and the suggestion change.
		InitDialog(commonController, title.text, coins, _suggest, delConfirmAdditional, delCancelAdditional, _confirm);
	}
    
    public void DisableScale()
    {
		// Also stops the panel's SwitchScaleWidget from scaling.
		panMain.GetComponent<SwitchScaleWidget>().scaleAble = false;
        scaleAble = false;
    }

	void Start()
	{	
        btnConfirm.SetDelegate(delConfirm);
        btnCancel.SetDelegate(delCancel);
        btnVideo.SetDelegate(delVideo);
    }
	
	public void MoveOut()
	{
		panMain.GetComponent<SwitchScaleWidget>().Out();
		// Adds a new TweenAlpha on every call and fades the dialog from 1 to 0 over 0.2 seconds,
		// the same delay the controller waits before removing it.
		TweenAlpha ta = gameObject.AddComponent<TweenAlpha>();
		ta.from = 1;
		ta.to = 0;
		ta.duration = 0.2f;
		ta.method = UITweener.Method.EaseOut;
	}
}
