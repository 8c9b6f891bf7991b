// Stands in for NGUI (the UI library) on this machine: UICamera. There is no screen to raycast, so
// the host (the player, a test) names the touched object, and this sends it the messages NGUI's
// UICamera would send on that touch.
using UnityEngine;

public static class UICamera
{
	/// <summary>A tap: press, release, click.</summary>
	public static void Click(GameObject go)
	{
		Notify(go, "OnPress", true);
		Notify(go, "OnPress", false);
		Notify(go, "OnClick", null);
	}

	/// <summary>Finger down (true) or up (false) on the object.</summary>
	public static void Press(GameObject go, bool pressed)
	{
		Notify(go, "OnPress", pressed);
	}

	// Sends the message (with obj when there is one) to an active object, as NGUI's UICamera.Notify.
	static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
