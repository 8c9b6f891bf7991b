using UnityEngine;

/// <summary>
/// The gift pack offer on the result screen (shop entry 75), one button for a win and one for a
/// loss; hidden once the pack is got.
/// </summary>
public class ShowCarModelInExam : MonoBehaviour
{
	public LabelButtonWidget btnGiftWin;

	public LabelButtonWidget btnGiftLose;

	/// <summary>
	/// Shows the offer that fits the race's end.
	/// </summary>
	public void Show(bool win)
	{
		bool offer = !ShopInfoData.datas[75].IsGot;
		btnGiftWin.gameObject.SetActive(offer && win);
		btnGiftLose.gameObject.SetActive(offer && !win);
		btnGiftWin.SetDelegate(ShowGift);
		btnGiftLose.SetDelegate(ShowGift);
	}

	private void ShowGift(GameObject button)
	{
		GiftShowManager.instance.ShowGiftPopup(3);
	}
}
