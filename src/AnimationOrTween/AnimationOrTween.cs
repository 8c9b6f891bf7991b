/*
 * Shared options for playing animations or tweens: a direction, plus enable and disable
 * conditions.
 */
namespace AnimationOrTween
{

	public enum Direction
	{ Reverse = -1, Toggle, Forward }

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward,
	}
}
