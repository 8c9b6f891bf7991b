using UnityEngine;

/// <summary>
/// The gift dialog: the gift is shop entry giftId.
/// </summary>
public class GiftDialogView : MonoBehaviour
{
	public int giftId = 73;

	public LabelButtonWidget btnConfirm;

	public AudioClip soundObtain;

	public ShopInfo CurrentGiftInfo
	{
		get { return ShopInfoData.datas[giftId]; }
	}

	public GameObject GetParentPanel()
	{
		return transform.parent != null ? transform.parent.gameObject : gameObject;
	}
}
