using System;
using UnityEngine;

/// <summary>
/// One page of ViewOnline: a ranking asked from the server, one row label per place. Skill and
/// wealth pages rank players; level and exam pages rank the best times on localLevelID.
/// </summary>
public class TabRecord : MonoBehaviour
{
	public ViewOnline.TabEnum kind;

	/// <summary>
	/// Level whose times a Level or Exam page shows.
	/// </summary>
	public int localLevelID;

	public UILabel[] labelRows;

	/// <summary>
	/// Asks the server for this page; fills the rows and calls onDone when the reply comes.
	/// </summary>
	public void Query(Action<TabRecord> onDone)
	{
		if (kind == ViewOnline.TabEnum.Skill || kind == ViewOnline.TabEnum.Wealth) {
			OnlineController.Instance.QueryUsers(kind, delegate(ResponseUserQuery response) {
				if (this == null) return;
				for (int i = 0; i < labelRows.Length; i++) {
					if (i < response.userList.Count) {
						EntityUserInfo user = response.userList[i];
						int value = kind == ViewOnline.TabEnum.Skill ? user.skillPoint.Value : user.wealth.Value;
						SetRow(i, response.pageOffset.Value + i, user.userName, value.ToString());
					} else {
						SetRow(i, 0, null, null);
					}
				}
				onDone(this);
			});
		} else {
			OnlineController.Instance.QueryRecords(localLevelID, delegate(ResponseRecordQuery response) {
				if (this == null) return;
				for (int i = 0; i < labelRows.Length; i++) {
					if (i < response.recordList.Count) {
						EntityRecord record = response.recordList[i];
						SetRow(i, response.pageOffset.Value + i, record.userName, Utils.ConvertTime2String(record.raceTime.Value));
					} else {
						SetRow(i, 0, null, null);
					}
				}
				onDone(this);
			});
		}
	}

	/// <summary>
	/// A row reads "place. name  value"; an empty place hides it.
	/// </summary>
	private void SetRow(int row, int place, string name, string value)
	{
		labelRows[row].gameObject.SetActive(name != null);
		labelRows[row].text = name == null ? "" : place + ". " + name + "  " + value;
	}
}
