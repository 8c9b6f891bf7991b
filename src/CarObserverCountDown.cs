using System;
using UnityEngine;

/// <summary>
/// A camera move of the countdown flyover, set relative to the player's car.
/// </summary>
[Serializable]
public class CarObserverCountDown : CarObserverPath
{
	public override void Enter(Transform target)
	{
		base.Enter(target);
		lookatTransform = RaceManager.instance.racer.carTransform;
	}
}
