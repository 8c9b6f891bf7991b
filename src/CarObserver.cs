/*
 * Plays a chain of camera paths on this object's transform. Play stores the paths, enters the
 * first one and enables the component. Update then lets each path move the camera by elapsed real
 * time, and moves to the next path once the current one has both run its duration and set
 * couldFinished. When the last path ends, the chain restarts in loop mode; otherwise control goes
 * back to RaceManager's car camera. CarObserverDynamic works out its look target and positions
 * from the race state each time it is entered.
 */
using UnityEngine;
using System;

public class CarObserver : MonoBehaviour {
    public CarObserverCountDown[] countdownPaths;
    public CarObserverDynamic[] finishedPaths;
    public Camera mainCamera;

    /// <summary>
    /// Cached once in Awake; every path moves and aims this transform.
    /// </summary>
    private Transform myTarget;
    private CarObserverPath[] currentPaths;
    private int currentStep;
    private bool loopMode;
    /// <summary>
    /// realtimeSinceStartup when the current path was entered, so path timing ignores
    /// Time.timeScale.
    /// </summary>
    private float startTime;

	private void Awake () {
        myTarget = transform;
	}
	
    /// <summary>
    /// paths must hold at least one entry, since index 0 is entered at once; enabling the component
    /// starts Update.
    /// </summary>
    public void Play(CarObserverPath[] paths, bool isLoop)
    {
        currentPaths = paths;
        loopMode = isLoop;
        currentStep = 0;
        startTime = Time.realtimeSinceStartup;
        currentPaths[currentStep].Enter(myTarget);
        this.enabled = true;
    }

    /// <summary>
    /// Only valid after Play, because currentPaths is set there; only the current path gets Leave.
    /// </summary>
    public void Stop()
    {
        currentPaths[currentStep].Leave();
        this.enabled = false;
    }

	public void Update () {
        float currentTime = Time.realtimeSinceStartup - startTime;
        // Enter clears couldFinished and only the path's flash callback sets it again, so a path
        // lasts at least its duration and may wait longer for the flash.
        if(currentPaths[currentStep].couldFinished && currentTime > currentPaths[currentStep].duration)
        {
            currentPaths[currentStep].Leave();
            currentStep++;
            if (currentStep >= currentPaths.Length)
            {
                if (!loopMode)
                {//Finished motion, transform to driving mode 
                    // Index goes back to 0 without entering a path, so a later Play or restart
                    // begins cleanly.
                    currentStep = 0;
                    RaceManager.instance.carCamera.StopCarObserver();
                    return;
                }
                else
                {//Loop Mode
                    currentStep = 0;
                }
            }
            
            // The clock restarts before Enter so the next path's Forward begins at time 0.
            startTime = Time.realtimeSinceStartup;
            currentPaths[currentStep].Enter(myTarget);
        }
        else
        {
            currentPaths[currentStep].Forward(currentTime); 
        }
	}
}


[Serializable]
public class CarObserverDynamic : CarObserverPath
{
    public override void Enter(Transform target)
    {
        base.Enter(target);
        RaceManager raceManager = RaceManager.instance;
        if (viewStep == 0)
        {
            lookatTransform = raceManager.racer.carTransform;

            Transform startPoint = raceManager.racer.WayAwareness.current.Next.StartPoint;
            Vector3 pos = startPoint.position;
            // Casts down from 50 units above the start point, shifted 2 units against its right
            // axis; if the returned distance is 50, the camera sits 2 units above the start point.
            float distance = RaceUtils.CaculateDistanceToCollider(pos + Vector3.up * 50 - startPoint.right * 2, -Vector3.up, 11, 200);
            positionTo = positionFrom = pos + Vector3.up * (50 + 2 - distance);

            //Adjust offset for start camera
            Vector3 offsetDir = -startPoint.right + startPoint.forward * raceManager.raceway.racingReverse;
            // Only positionTo gets the offset, so the path slides 20% of the road width sideways,
            // with the forward part signed by racingReverse.
            positionTo += offsetDir * raceManager.raceway.RoadWidth * 0.2f;
        }
        else
        {
            // Later steps follow the racer's viewPoint. Setting its localPosition changes that
            // shared transform for anything else that uses it.
            lookatTransform = raceManager.racer.viewPoint;

            //Adjust follow camera position
            lookatTransform.localPosition = lookAtPosition;
        }
    }
}
