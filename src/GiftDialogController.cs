/*
 * Controls a gift dialog view. GetGift marks the view's current shop item as got, adds its coin
 * and nitro amounts, shows a localized toast, calls the handler passed to SetOnGiftGotHandler (if
 * any) and removes the dialog. Back only removes it.
 */
using UnityEngine;

public class GiftDialogController : AbstractController {

    private GiftDialogView dialogView;

    private UIEventListener.VoidDelegate onGiftGot;

    void Awake()
    {
        dialogView = GetComponent<GiftDialogView>();

        dialogView.btnConfirm.SetDelegate(BuyGiftConfirm);
    }
    void BuyGiftConfirm(GameObject go)
    {

        ShopInfo info = dialogView.CurrentGiftInfo;
    }
    public void GetGift(string msg)
    {
        ShopInfo info = dialogView.CurrentGiftInfo;

        AudioUtil.PlaySoundEffect(dialogView.soundObtain);
        
        
        info.IsGot = true;
        
        GameSettings.AddCountCoin(info.GoodAmountOrId);
        GameSettings.AddCountN2O(info.GoodAmountOrId2);
        // The incoming msg is replaced. The hint text gets the coin amount as {0} and the nitro
        // amount as {1}.
        msg = string.Format(i18n.GetString(info.HintId), info.GoodAmountOrId, info.GoodAmountOrId2);
        ToastWidget.Toast(dialogView.GetParentPanel(), msg);
        

        if (onGiftGot != null)
		    onGiftGot(null);

        Remove();
    }
    public override void Back(GameObject button)
    {
        Remove();
    }
    public void SetOnGiftGotHandler(UIEventListener.VoidDelegate onGot)
    {
        onGiftGot = onGot;
    }

}
