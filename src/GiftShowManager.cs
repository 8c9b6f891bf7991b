using UnityEngine;

/// <summary>
/// Opens the gift pack popups (GiftBuyManager prefabs): the paid packs, shop entries 73 to 75, and
/// the video bag. Only one popup is open at a time (giftBagObj).
/// </summary>
public class GiftShowManager
{
	public const string RES_GIFT_BAG = "Prefab/Component/GiftBag";
	public const string RES_VIDEO_BAG = "Prefab/Component/VideoBag";

	public static GiftShowManager instance = new GiftShowManager();

	public static GameObject giftBagObj;

	/// <summary>
	/// The car each paid pack carries, as [car id, coins, EXP coins]; the coins and EXP coins are
	/// paid instead when the car is already unlocked.
	/// </summary>
	public int[] gift_More_1 = { 3, 20000, 20 };
	public int[] gift_More_2 = { 6, 40000, 40 };
	public int[] gift_More_3 = { 9, 60000, 60 };

	/// <summary>
	/// Set when a follow-up video bag was offered, so closing it offers no other.
	/// </summary>
	private bool followUpShown;

	/// <summary>
	/// giftIndex 1 to 3 opens shop entry 72 + giftIndex.
	/// </summary>
	public void ShowGiftPopup(int giftIndex, GameObject parent = null)
	{
		followUpShown = false;
		Show(RES_GIFT_BAG + (72 + giftIndex), parent);
	}

	/// <summary>
	/// Opens the video bag of type id (0 to 2); id -1 is the offer made when a pack closes on the
	/// result screen, made once.
	/// </summary>
	public void ShowVideoBag(GameObject parent, int id)
	{
		if (id < 0)
		{
			if (followUpShown)
			{
				return;
			}
			followUpShown = true;
		}
		Show(RES_VIDEO_BAG, parent).GetComponent<GiftBuyManager>().ShowVideoBagById(id);
	}

	private GameObject Show(string path, GameObject parent)
	{
		if (giftBagObj != null)
		{
			Object.Destroy(giftBagObj);
		}
		giftBagObj = ComponentConstant.CreateUnder(path, parent);
		return giftBagObj;
	}
}
