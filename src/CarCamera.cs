/*
 * Drives a chase camera behind the watched car and sets its per-layer cull distances. Setup binds
 * the car and Camera and must run before anything else, because Reset, FixedUpdate and Update all
 * read target and targetCar. FixedUpdate smooths the direction the camera trails along into
 * currentVelocity. Update reads that direction to place and aim the rig, and also animates the
 * field of view for nitro, the roll and pitch, and view-point switches. While a car observer path
 * plays, the component is disabled, so its Update and FixedUpdate stop until StopCarObserver calls
 * Reset and re-enables it.
 */
using UnityEngine;
using System;

public class CarCamera : MonoBehaviour {
    [Serializable]
    public class ViewPoint {
        public Vector3 position;
        public float distance;
        public float height;
        public float velocityDamping;
    }

    const float nitroAniTime = 0.5f;
    const float nitroScaleFactor = 2f;

    /// <summary>
    /// Unity layer indices, used as slots in the 32-entry distances array handed to
    /// layerCullDistances.
    /// </summary>
    const int LAYER_NITRO = 12;
    const int LAYER_COIN = 13;
    const int LAYER_CAR = 14;
    const int LAYER_TREE = 17;
    const int LAYER_BILLBOARD = 18;
    const int LAYER_ROCK = 19;
    const int LAYER_BUILDING = 20;

    [HideInInspector]
    public Transform myTransform;
    protected Transform cameraTransform;

    protected WMCar targetCar;
    protected Transform target;

    public Camera mainCamera;
    public MotionBlur blur;
    public RadialBlur radialBlur;
    public CamShake shake;
    public ViewPoint thirdViewPoint;
    public ViewPoint ownerViewPoint;
    public CarObserver carObserver;

    private Vector3 lastDriftAngle;


    private ViewPoint lastViewPoint;
    public ViewPoint currentViewPoint;

    private Vector3 positionDiff;
    protected Vector3 lastVelocity = Vector3.zero;
    protected Vector3 currentVelocity = Vector3.zero;
    protected Vector3 newTargetPosition;
    protected Vector3 newPosition;
    /// <summary>
    /// Runs from 1 down to 0 during a smooth view switch, at switchingFactor per second. With
    /// factor 1, a switch takes one second.
    /// </summary>
    private float switchingTime;
    private float switchingFactor = 1f;

    public float fieldOfViewMin = 60f;
    public float fieldOfViewMid = 80f;
    public float fieldOfViewMax = 90f;

    private bool lastNitroState;
    private float viewTime;
    private float shakeTime;

    protected Vector3 cameraRotation = Vector3.zero;

    /// <summary>
    /// This is a reference comparison, so it is true only while currentViewPoint is the
    /// thirdViewPoint object itself.
    /// </summary>
    public bool IsThirdView {
        get {
            return currentViewPoint == thirdViewPoint;
        }
    }

    /// <summary>
    /// Static, so every CarCamera shares it, and its values persist between Setup calls. Slots left
    /// at 0 fall back to the camera's far clip plane.
    /// </summary>
    static float[] distances = new float[32];

    private bool N20_2 = false;

    public virtual void Setup(RaceResource res, WMCar watchCar) {
        if (QualityManager.IsFastest()) {
            mainCamera.far = res.cameraFarClippings[0];
            distances[LAYER_NITRO] = 150;
            distances[LAYER_COIN] = 150;        
            distances[LAYER_CAR] = 120;
 
            distances[LAYER_TREE] = 200;
            if (res.farClippingFastest)
            {
                distances[LAYER_BILLBOARD] = 200;
                distances[LAYER_ROCK] = 200;
                distances[LAYER_BUILDING] = 200;
            }

        } else {
            mainCamera.far = res.cameraFarClippings[1];
            distances[LAYER_NITRO] = 150;
            distances[LAYER_COIN] = 150;            
            distances[LAYER_CAR] = 120;
        }
        mainCamera.layerCullDistances = distances;

        cameraTransform = mainCamera.transform;
        targetCar = watchCar;
        target = targetCar.bodyTransform;
        myTransform = transform;
        currentViewPoint = thirdViewPoint;
        // Reset needs target to be set first, since it reads target.forward and runs Update.
        Reset();
    }

    public bool SetView(bool third, bool smooth) {
        return SetCurrentViewPoint(third ? thirdViewPoint : ownerViewPoint, smooth);
    }

    public bool SwitchView() {
        return SetView(!IsThirdView, true);
    }

    /// <summary>
    /// A new switch is refused, returning false, while a smooth switch is still running.
    /// positionDiff keeps the offset between the two look-at points so Update can slide from the
    /// old one to the new one. With smooth false, switchingTime is 0, and the next Update jumps
    /// straight to the new view.
    /// </summary>
    private bool SetCurrentViewPoint(ViewPoint vp, bool smooth) {
        if (currentViewPoint != vp && switchingTime <= 0) {
            lastViewPoint = currentViewPoint;
            currentViewPoint = vp;
            positionDiff = currentViewPoint.position - lastViewPoint.position;
            switchingTime = smooth ? 1 : 0;
            return true;
        }
        
        return false;
    }

    public virtual void Reset() {
        // Both velocities start at the car's heading, so the first placement sits straight behind
        // the car. Calling Update here snaps the camera into place before the next frame.
        lastVelocity = currentVelocity = target.forward;
        switchingTime = 0;
        lastViewPoint = null;

        Update();

        // This is set after Update, so any nitro field-of-view change made in that call is
        // overwritten by the minimum.
        mainCamera.fieldOfView = fieldOfViewMin;
        lastNitroState = false;
        viewTime = 0;
        radialBlur.enabled = false;
        radialBlur.Reset();
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime gives the fixed step. Each step moves currentVelocity a
    /// fraction damping × step of the way toward the car's forward vector. For example,
    /// velocityDamping 5 and a 0.02 s step move it 10% per step.
    /// </summary>
    public virtual void FixedUpdate() {
        Vector3 newVelocity = target.forward;
        if (targetCar.IsDrift)
        {
            // For the first 0.1 s of a drift, the damping climbs from velocityDamping toward 60.
            // driftTime × 12 reaches 1 at about 0.083 s. After 0.1 s, the direction locks to the
            // car's heading, and Update's drift branch places the camera instead.
            if (targetCar.driftTime <= 0.1f)
            {
                float damping = Mathf.Lerp(currentViewPoint.velocityDamping, 60, targetCar.driftTime * 12);
                currentVelocity = Vector3.Lerp(lastVelocity, newVelocity, damping * Time.deltaTime);
            }
            else
            {
                currentVelocity = newVelocity;
            }
        }
        else {
            currentVelocity = Vector3.Lerp(lastVelocity, newVelocity, currentViewPoint.velocityDamping * Time.deltaTime);
        }
       
        lastVelocity = currentVelocity;
    }

    public virtual void Update() {
	if (switchingTime > 0) {
            switchingTime  -= Time.deltaTime * switchingFactor;
        }

        // A change in the nitro state restarts the field-of-view animation. Turning nitro on runs
        // it for nitroAniTime (0.5 s), and turning it off runs it for 1 s.
        if (lastNitroState != targetCar.carNitro) {
            viewTime = (!targetCar.carNitro)? 1 : nitroAniTime;
            lastNitroState = targetCar.carNitro;
            if (lastNitroState && targetCar.driftNitro.curActiveId == 1) // 氮气1转换为氮气2
            {
                N20_2 = true;
            }
        }
        // 氮气1转换为氮气2 时  θt ->θm
        if (N20_2 && targetCar.driftNitro.curActiveId == 2)
        {
            viewTime = nitroAniTime;
            N20_2 = false;
        }
        if (viewTime > 0) {
            
            if (lastNitroState) {
                //如果此时是氮气2 进入 θt ->  θm
                if (targetCar.driftNitro.curActiveId == 2)
                {
                    // With the default values, nitro 1 widens the view from 60 toward 80, and
                    // nitro 2 from 80 toward 90. The guard only lets the field of view grow here,
                    // so it never jumps back down mid-animation.
                    float newFieldOfView = Easing.OutCubic(nitroAniTime - viewTime, fieldOfViewMid, fieldOfViewMax - fieldOfViewMid, nitroAniTime);
                    if (newFieldOfView > mainCamera.fieldOfView)
                    {
                        mainCamera.fieldOfView = newFieldOfView;
                    }
                }
                else
                {
                    float newFieldOfView = Easing.OutCubic(nitroAniTime - viewTime, fieldOfViewMin, fieldOfViewMid - fieldOfViewMin, nitroAniTime);
                    if (newFieldOfView > mainCamera.fieldOfView)
                    {
                        mainCamera.fieldOfView = newFieldOfView;
                    }
                }
            } else {
                // When nitro ends, the view narrows from fieldOfViewMax toward fieldOfViewMin over
                // one second. The guard only lets it shrink.
                float newFieldOfView = Easing.OutCubic(1 - viewTime,fieldOfViewMax, fieldOfViewMin - fieldOfViewMax, 1);

                if (newFieldOfView < mainCamera.fieldOfView) {
                    mainCamera.fieldOfView = newFieldOfView;
                }
            }
            viewTime -= Time.deltaTime;
        }

        // Above 10 carSpeedKM, the camera rolls toward the opposite of the steering input. At low
        // speed the roll resets to 0 at once.
        if (targetCar.carSpeedKM > 10) {
            cameraRotation.z = Mathf.Lerp(cameraRotation.z, -targetCar.carSteer, Time.deltaTime * 10);
        } else {
            cameraRotation.z = 0;
        }
        // While braking, the camera pitches up at 4 degrees per second until it passes about 3
        // degrees. Once the brake is released, it eases back down to about 0.
        if (targetCar.carBrake) {
            if (cameraRotation.x < 3) {
                cameraRotation.x += Time.deltaTime * 4;
            }
        } else
            if (cameraRotation.x > 0) {
                cameraRotation.x -= Time.deltaTime * 4;
            }

        cameraTransform.localEulerAngles = cameraRotation;

        float newDistance;
        float newHeight;

        // During a switch, distance and height blend from the old view (switchingTime 1) to the
        // new one (0). The look-at point starts at the old view's position. For example, at
        // switchingTime 0.25 each value is 75% of the way to the new view.
        if (switchingTime > 0 && lastViewPoint != null) {
            newDistance =  Mathf.Lerp(currentViewPoint.distance, lastViewPoint.distance, switchingTime);
            newHeight =  Mathf.Lerp(currentViewPoint.height, lastViewPoint.height, switchingTime);
            newTargetPosition = target.TransformPoint(currentViewPoint.position - positionDiff * switchingTime);
        } else {
            newDistance = currentViewPoint.distance;
            newHeight = currentViewPoint.height;
            newTargetPosition = target.TransformPoint(currentViewPoint.position);            
        }
        // Past 0.1 s of drift, the camera orbits the look-at point by the car's body rotation
        // angle instead of trailing currentVelocity.
        if (targetCar.IsDrift && targetCar.driftTime > 0.1f)
        {
            // velocity is a fresh local each frame, so SmoothDampAngle keeps no speed between
            // frames. smoothTime drops from 0.05 toward 0.01 as driftStopTime nears 0.2 s.
            float velocity = 0;
            float angle = targetCar.BodyRotationAngle;
            float smoothTime = 0.05f;
            if (targetCar.driftStopTime > 0)
            {
                smoothTime = Mathf.Lerp(0.05f, 0.01f, targetCar.driftStopTime * 5);
            }
            lastDriftAngle.y = Mathf.SmoothDampAngle(lastDriftAngle.y, angle, ref velocity, smoothTime);
            // The camera pulls closer as the drift angle grows. At the maximum angle percent is 1
            // and it moves 0.5 units in; at half the maximum it moves 0.125 units in.
            float percent = lastDriftAngle.y / RaceConst.DRIFT_ANGLE_MAX;
            newDistance -= (percent * percent) * 0.5f;

            Vector3 oldpos = newTargetPosition - target.forward * newDistance + target.up * newHeight;
            newPosition = RaceUtils.RotatePointAroundPivot(oldpos, newTargetPosition, lastDriftAngle * AdController.instance._speed);
            // canEndProp is cleared before calling DriftEndProp, so the call happens at most once
            // until the car sets the flag again.
            if (targetCar.driftNitro.curActiveId != 0 && targetCar.canEndProp == true)
            {
                targetCar.canEndProp = false;
                targetCar.driftNitro.DriftEndProp();
            }
        }
        else { 
            // The camera sits behind the look-at point along the smoothed direction, not the car's
            // current forward, so it swings wide in turns.
            newPosition = newTargetPosition - currentVelocity * newDistance + target.up * newHeight;
        }        
        myTransform.position = newPosition;
        myTransform.LookAt(newTargetPosition);


    }

    /// <summary>
    /// If the blur is already running when nitro fires again, a longer sample distance (0.7 instead
    /// of 0.6) is used. Turning the blur off also resets it.
    /// </summary>
    public virtual void OnHeroNitroFired(bool fired) {
        if (radialBlur.enabled) {
            if (fired) {
                radialBlur.SampleDist = 0.7f;
                radialBlur.SampleStrength = 2;
            }
        } else {
            if (fired) {
                radialBlur.SampleDist = 0.6f;
                radialBlur.SampleStrength = 2;
            }
        }

        radialBlur.enabled = fired;
        if (!fired) {
            radialBlur.Reset();
        }
    }

    public virtual void StartCountDownCarObserver() {
        // Disabling this component stops Update and FixedUpdate, so the observer path alone drives
        // the camera.
        enabled = false;
        mainCamera.fieldOfView = 50;
        carObserver.Play(carObserver.countdownPaths, false);
    }

    public virtual void StartFinishedCarObserver() {
        enabled = false;
        carObserver.Play(carObserver.finishedPaths, true);
    }

    public virtual void StopCarObserver() {
        carObserver.Stop();
        // Reset puts the camera back behind the car before control returns to this script.
        Reset();
        enabled = true;
    }
}
