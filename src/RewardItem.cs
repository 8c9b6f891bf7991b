using UnityEngine;

/// <summary>
/// One reward shown by the reward toast: its icon and "+count".
/// </summary>
public class RewardItem : MonoBehaviour
{
	public UISprite icon;

	public UILabel labelCount;

	public static void Create(GameObject parent, Vector3 position, int count, string spriteName)
	{
		GameObject item = (GameObject)Object.Instantiate(Resources.Load(Constant.RES_ITEM_AWARD));
		item.transform.parent = parent.transform;
		item.transform.localPosition = position;
		RewardItem reward = item.GetComponent<RewardItem>();
		reward.icon.spriteName = spriteName;
		reward.labelCount.text = "+" + count;
	}
}
