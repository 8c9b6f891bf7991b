using System;
using UnityEngine;

/// <summary>
/// The tabs of ViewOnline: a button and a page per ViewOnline.TabEnum. Opens on ViewOnline.FistTab
/// and shows the waiting label while the shown page waits for the server.
/// </summary>
public class TabWidget : MonoBehaviour
{
	/// <summary>
	/// Indexed by ViewOnline.TabEnum.
	/// </summary>
	public GameObject[] tabButtons;

	/// <summary>
	/// Indexed by ViewOnline.TabEnum; the Level and Exam pages are ViewOnline.tblLevel and tblExam.
	/// </summary>
	public TabRecord[] tabs;

	/// <summary>
	/// ViewOnline.labelWaiting.
	/// </summary>
	public UILabel labelWaiting;

	private int current;

	void Start()
	{
		for (int i = 0; i < tabButtons.Length; i++) {
			UIEventListener.Get(tabButtons[i]).onClick = OnTabClicked;
		}
		ShowTab(ViewOnline.FistTab);
	}

	private void OnTabClicked(GameObject button)
	{
		ShowTab(Array.IndexOf(tabButtons, button));
	}

	private void ShowTab(int index)
	{
		current = index;
		for (int i = 0; i < tabs.Length; i++) {
			tabs[i].gameObject.SetActive(i == index);
		}
		Invalidate();
	}

	/// <summary>
	/// Asks the server again for the shown page, e.g. after the player's name or icon changed.
	/// </summary>
	public void Invalidate()
	{
		labelWaiting.gameObject.SetActive(true);
		tabs[current].Query(OnPageFilled);
	}

	/// <summary>
	/// A reply for a page no longer shown leaves the label to the shown page's request.
	/// </summary>
	private void OnPageFilled(TabRecord page)
	{
		if (this != null && page == tabs[current]) {
			labelWaiting.gameObject.SetActive(false);
		}
	}
}
