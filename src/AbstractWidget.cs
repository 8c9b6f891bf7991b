using UnityEngine;

/// <summary>
/// Base of the reusable widgets (title bar, level tile, dialog frame).
/// </summary>
public class AbstractWidget : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void OutView()
	{
	}

	public virtual void InView()
	{
	}

	/// <summary>
	/// On the phone NGUI's anchors lay the widget out for the screen; the placeholder art needs
	/// nothing more.
	/// </summary>
	public void AdaptView()
	{
	}

	public void SetDelegate(UIEventListener.VoidDelegate del)
	{
		UIEventListener.Get(gameObject).onClick = del;
	}
}
