using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the screen and dialog controllers. The pushed controllers form a stack; the phone's back
/// key (Escape) goes to the one on top.
/// </summary>
public class AbstractController : MonoBehaviour
{
	private static List<AbstractController> views = new List<AbstractController>();

	/// <summary>
	/// What the back key or a back button does; the screens and dialogs override it.
	/// </summary>
	public virtual void Back(GameObject button)
	{
	}

	/// <summary>
	/// Subclasses that override Update call this so the back key keeps working.
	/// </summary>
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && views.Count > 0 && views[views.Count - 1] == this)
		{
			Back(null);
		}
	}

	public void PushView(AbstractController controller)
	{
		views.Remove(controller);
		views.Add(controller);
	}

	/// <summary>
	/// Back from this view: a popup open over its title bar is closed first.
	/// </summary>
	public void PopView()
	{
		NewTitleBarInfoWidget titleBar = GetComponentInChildren<NewTitleBarInfoWidget>();
		if (titleBar != null && titleBar.Btn_Back())
		{
			return;
		}
		Back(null);
	}

	public void Remove()
	{
		views.Remove(this);
		Destroy(gameObject);
	}

	/// <summary>
	/// A dialog over the screen stops the showroom turning under the finger while it is open.
	/// </summary>
	public void EnableLevelView()
	{
		CarShow.isEnable = true;
	}

	public void DisableLevelView()
	{
		CarShow.isEnable = false;
	}

	protected void OnDestroy()
	{
		views.Remove(this);
	}
}
