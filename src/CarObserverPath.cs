/*
 * Base camera path used by CarObserver. Enter records the target and clears the flags. Forward
 * then moves the target by interpolating from positionFrom to positionTo, in world space or
 * relative to lookatTransform, and aims it at that transform. About 0.2 s before the end it asks
 * the race UI for one screen flash, and the flash's callback sets couldFinished so the observer
 * may advance.
 */
using System;
using UnityEngine;

[Serializable]
public class CarObserverPath
{
    [HideInInspector]
    public Transform target;
    public int viewStep;
    /// <summary>
    /// Keeps the flash request to once per Enter.
    /// </summary>
    protected bool hasShowFlashScreen = false;
    public float duration;
    public bool worldSpace;
    public Vector3 lookAtPosition;

    /// <summary>
    /// Enter sets this false; only OnScreenBlack sets it true again.
    /// </summary>
    [HideInInspector]
    public bool couldFinished = true;
    [HideInInspector]
    public Transform lookatTransform;
    public Vector3 positionFrom;
    public Vector3 positionTo;

	public virtual void Enter(Transform target) {
        this.target = target;
        couldFinished = false;
        hasShowFlashScreen = false;
	}


#region imp callbacks
    public virtual void Leave()
    {
    }

    /// <summary>
    /// The fraction is elapsed over duration, and Vector3.Lerp clamps it, so with duration 4 and
    /// time 1 the target is 25% along, and past 4 it stays at positionTo.
    /// </summary>
    public virtual void Forward(float currentTime)
    {
        if (worldSpace)
        {
            target.position = Vector3.Lerp(positionFrom, positionTo, currentTime / duration);
        }
        else
        {
            // Without worldSpace, lookatTransform must already be set, because it is used here
            // before the null check below.
            target.position = lookatTransform.TransformPoint(Vector3.Lerp(positionFrom, positionTo, currentTime / duration));
        }
        
        if (lookatTransform != null)
        {
            target.LookAt(lookatTransform);
        }

        // With duration 3 the flash is requested on the first frame after 2.8 seconds.
        if (!hasShowFlashScreen && currentTime > duration - 0.2f)
        {
            hasShowFlashScreen = true;
            RaceManager.instance.raceUI.FlashScreen(OnScreenBlack);
        }
    }

    /// <summary>
    /// CarObserver only advances past this path once this flag is true, so an override that does
    /// not set it holds the path.
    /// </summary>
    protected virtual void OnScreenBlack(GameObject go)
    {
        couldFinished = true;
    }

#endregion
}
