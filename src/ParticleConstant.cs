using UnityEngine;

/// <summary>
/// UI particle effects.
/// </summary>
public static class ParticleConstant
{
	public const string EFFECT_ITEM_LIGHT = "EffectItemLight";

	/// <summary>
	/// Puts the shine effect on a title bar item, over the given widget.
	/// </summary>
	public static void ShowEffectItemLight(GameObject parent, UIWidget widget)
	{
		GameObject effect = new GameObject(EFFECT_ITEM_LIGHT);
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = widget.transform.localPosition;
	}
}
