using UnityEngine;

/// <summary>
/// A two-line hint panel of the race screen: the level's rewards, or who was kicked out.
/// </summary>
public class AwardHintWidget : MonoBehaviour
{
	public UILabel labelItem1;

	public UILabel labelItem2;

	/// <summary>
	/// The first-pass and record rewards of the level.
	/// </summary>
	public void SetContent(LevelInfo info)
	{
		labelItem1.text = i18n.GetString(18) + " +" + info.FirstPassRewardCoin;
		labelItem2.text = i18n.GetString(17) + " +" + info.RecordRewardCoin;
	}
}
