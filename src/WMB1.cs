/*
 * Builds and runs a four-wheeled car from child transforms named WheelFL, WheelFR, WheelRL,
 * WheelRR and Body. Awake gets or adds a Rigidbody, prepares friction curves, then creates a wheel
 * collider and a steer-column object for each wheel. Each frame, unless paused, Update reads
 * rigidbody speed and grounding, places and spins wheel graphics from ground hits, steers the
 * front wheels from steer input or drift yaw, tilts the body, then calls the driver. A driver must
 * be assigned before the first Update, and subclasses hook in through the virtual methods.
 */
using UnityEngine;
using System;

public class WMB1 : MonoBehaviour
{
	#region Class Wheel
	/// <summary>
	/// Per-wheel state: the collider, the steer column it hangs from, its graphic, and its last
	/// contact velocity in world and car-local space.
	/// </summary>
	public class Wheel
	{
		public WheelCollider collider;
		public Transform    steerColumn;
		public Transform    wheelGraphic;
		public bool         driveWheel;
		public int          lastSkidmark = -1;
		public Vector3      lastEmitPosition = Vector3.zero;
		public float        lastEmitTime = Time.time;
		public Vector3      wheelVelo;
		public Vector3		groundSpeed;
	}
	#endregion
	
	#region Variables
  
  	private const string COMPONENT_COMOFMASS = "CenterOfMass";
  	private const string COMPONENT_WHEEL0 = "WheelFL";
	private const string COMPONENT_WHEEL1 = "WheelFR";
	private const string COMPONENT_WHEEL2 = "WheelRL";
	private const string COMPONENT_WHEEL3 = "WheelRR";
	private const string COMPONENT_CARBODY = "Body";

	private const int WHEEL_FL = 0;
	private const int WHEEL_FR = 1;
	private const int WHEEL_RL = 2;
	private const int WHEEL_RR = 3;
	
	[HideInInspector]public	Transform   carTransform;
	[HideInInspector]public	Transform    bodyTransform;
	[HideInInspector]public	Rigidbody    carRigidbody;
	/// <summary>
	/// Suspension travel, and also how far an airborne wheel graphic hangs below its collider.
	/// </summary>
	private const float SUSPENSIONDISSTANCE = 0.1f;
	private const float DAMPER = 50;
    private const float SPRING_FRONT = 18500;
    private const float SPRING_BACK = 18500;
    [HideInInspector]public GameObject   carObject;
	[HideInInspector]public Transform    carBody;
    protected WheelFrictionCurve wfc_forward, wfc_side;
    float wheelRadius;                      //轮胎半径
    protected Vector3 frontWheelCenter, rearWheelCenter; //轮轴中心点
	
	[HideInInspector]public float        carSteer;
	[HideInInspector]public bool         carBrake;
	[HideInInspector]public bool		 carNitro;
	public Vector3         velocity;
	public Vector3		   relativeVelocity;
	/// <summary>
	/// Indexed FL, FR, RL, RR. Entries stay null if a named child is absent, while later loops
	/// require all four.
	/// </summary>
	protected Wheel[]       wheels = new Wheel[4];
	public float           carSpeedKM, carSpeedM;

	protected AbstractDriver carDriver = null;
	[HideInInspector]public bool driftState = false;
	protected bool paused = false;
	
	WheelHit wheelHit = new WheelHit();
	
	protected bool canSteer = false, canDrive = false, isGrounded = false;

	protected float noCrashTime = 0;
	/// <summary>
	/// Seconds with any wheel airborne; WMA1 uses it to strengthen downforce.
	/// </summary>
	public float flyTime = 0;
	#endregion

	#region Initializing

	public void Awake()
	{
		carObject = this.gameObject;
        carTransform = this.transform;
        // The first child is the parent for wheel colliders and the object whose yaw drives
        // steering during drifts.
        bodyTransform = carTransform.GetChild(0);

		if (carObject.GetComponent<Rigidbody>() != null)
		{
			carRigidbody = carObject.GetComponent<Rigidbody>();
		}
		else
		{
			carRigidbody = carObject.AddComponent<Rigidbody>();
		}
        moveCenterOfMass();
        // The curves must exist before the wheel loop, because ConfigWheel copies them into each
        // collider.
        ConfigCarFriction();
        
		Transform[] transforms = this.gameObject.GetComponentsInChildren<Transform>();
		// Starts at 1 to skip the car's own transform, which GetComponentsInChildren returns
		// first.
		for(int i = 1; i < transforms.Length; i++) {
			OnSetupComponent (transforms[i]);
		}

        // Axle centers come from averaging the steer-column local positions of each wheel pair.
        frontWheelCenter = (wheels[0].steerColumn.localPosition + wheels[1].steerColumn.localPosition) * 0.5f;
        rearWheelCenter = (wheels[2].steerColumn.localPosition + wheels[3].steerColumn.localPosition) * 0.5f ;
	}
	
	protected virtual void OnSetupComponent(Transform comp) {
		if (comp.name.Equals(COMPONENT_WHEEL0))
		{
			wheels[0] = ConfigWheel(comp, true);
		}
		else if (comp.name.Equals(COMPONENT_WHEEL1))
		{
			wheels[1] = ConfigWheel(comp, true);
		}
		else if (comp.name.Equals(COMPONENT_WHEEL2))
		{
			wheels[2] = ConfigWheel(comp, false);
		}
		else if (comp.name.Equals(COMPONENT_WHEEL3))
		{
			wheels[3] = ConfigWheel(comp, false);
		}
		else if (comp.name.Equals(COMPONENT_CARBODY))
		{
			carBody = comp;
		}
	}
	
    void moveCenterOfMass()
    {
        Debug.Log("Center of Mass:" + rigidbody.centerOfMass);
    }
    
    void ConfigCarFriction()
    {
        // Both curves start out the same: grip peaks at 2 at slip 1 and settles at 1 from slip 2
        // onward.
        wfc_forward = new WheelFrictionCurve();
        wfc_forward.extremumSlip = 1f;
        wfc_forward.extremumValue = 2;
        wfc_forward.asymptoteSlip = 2f;
        wfc_forward.asymptoteValue = 1;
        wfc_forward.stiffness = 1;
        
        wfc_side = new WheelFrictionCurve();
        wfc_side.extremumSlip = 1f;
        wfc_side.extremumValue = 2;
        wfc_side.asymptoteSlip = 2f;
        wfc_side.asymptoteValue = 1;
        wfc_side.stiffness = 1;
    }
    
    protected void UpdateSideFrictionCurve(float forwardExtremumValue, float forwardAsymptoteValue, float sideExtremumValue, float sideAsymptoteValue) {
    	wfc_forward.extremumValue = forwardExtremumValue;
        wfc_forward.asymptoteValue = forwardAsymptoteValue;
        wfc_side.extremumValue = sideExtremumValue;
        wfc_side.asymptoteValue = sideAsymptoteValue;
		// WheelFrictionCurve is a struct, so each collider receives its own copy of the updated
		// curves.
		for (int i = 0; i < 4; i++)
		{
		    wheels[i].collider.forwardFriction = wfc_forward;
		    wheels[i].collider.sidewaysFriction = wfc_side;
		}
    }

	private Wheel ConfigWheel(Transform wheelT, bool steeringWheel)
	{
        // The collider gets its own object under bodyTransform, at the wheel graphic's pose and
        // layer.
        WheelCollider WC = (new GameObject(wheelT.name + " Collider") { 
                            layer = carObject.layer, 
                            transform = {
                                parent = bodyTransform,
                                position = wheelT.position,
                                rotation = wheelT.rotation
                            }}).AddComponent(typeof(WheelCollider)) as WheelCollider;
		WC.suspensionDistance = SUSPENSIONDISSTANCE;
        JointSpring js = WC.suspensionSpring;
        // Flag true means front wheel, so it gets SPRING_FRONT.
        js.spring = steeringWheel ? SPRING_FRONT : SPRING_BACK;
        js.damper = DAMPER;
        WC.suspensionSpring = js;

		Wheel w = new Wheel();
		w.collider = WC;
        WC.sidewaysFriction = wfc_side;
        WC.forwardFriction = wfc_forward;

		w.wheelGraphic = wheelT;
		// The radius is measured once from the first configured wheel's renderer height and reused
		// for every wheel.
		if (wheelRadius == 0f)
		{
			wheelRadius = w.wheelGraphic.renderer.bounds.size.y / 2;
		}
		w.collider.radius = wheelRadius;
		// The rear, non-steering wheels are the drive wheels.
		w.driveWheel = !steeringWheel;
        GameObject go = new GameObject(wheelT.name + " Steer Column");
        go.layer = carObject.layer;
        go.transform.position = wheelT.position;
        go.transform.rotation = wheelT.rotation;
        go.transform.parent = bodyTransform;
        // Putting the graphic under the column lets steering turn the column while rolling spins
        // the graphic.
        wheelT.parent = go.transform;
		w.steerColumn = go.transform;
		
		return w;
	}
	#endregion
	
	#region Updating
	public void Update()
	{

		// While paused, state, graphics and driver updates all stop.
		if (!paused)
		{
			CalculateState();
			UpdateWheelGraphics();
			carDriver.Update();
		}
	}
	
	public void Freeze()
	{
		// Replaces any existing constraints with only the Y-rotation freeze.
		carRigidbody.constraints = RigidbodyConstraints.FreezeRotationY;
	}
	#endregion
	
	#region Util Func
	#region SuspensionLayer

    public void UpdateWheelGraphics()//更新轮子
    {
        for (int whichWheel = 0; whichWheel < 4; whichWheel++)
        {
            Wheel w = wheels[whichWheel];
            WheelCollider WC = w.collider;

            // A grounded wheel sits at the hit point, offset by the radius, and records its
            // contact velocity. An airborne wheel hangs at suspension length, and its velocity
            // decays by 10% each frame.
            if (WC.GetGroundHit(out wheelHit))
            {
                //证明轮子接触了地面

                w.wheelGraphic.localPosition = WC.transform.up *
                        (wheelRadius + WC.transform.InverseTransformPoint(wheelHit.point).y);
                w.wheelVelo = carRigidbody.GetPointVelocity(wheelHit.point);
                w.groundSpeed = carTransform.InverseTransformDirection(w.wheelVelo);

                OnWheelGrounded(w, whichWheel, ref wheelHit);
            }
            else
            {
                w.wheelGraphic.position = WC.transform.position + -WC.transform.up * SUSPENSIONDISSTANCE;
                w.wheelVelo *= 0.9f;
                w.groundSpeed *= 0.9f;
            }

            // Only steering wheels turn: by steer times AdController's wheel angle, or against the
            // body yaw in a drift. Yaw is mapped into -180..180, so 350 becomes -10 and the wheels
            // turn to 10.
            if (!w.driveWheel)
            {
                if(!driftState) {
                	SteerTireGraphic(w.steerColumn, AdController.instance._wheelAngles*carSteer);
                } else {
                    float bodyYaw = bodyTransform.localEulerAngles.y;
                    if (bodyYaw > 180) bodyYaw -= 360;
                    SteerTireGraphic(w.steerColumn,  -bodyYaw);
				}
            }
            RotateTireGraphic(w.wheelGraphic, w.groundSpeed);
        }

		// Above 10 km/h the tilt eases toward steer; it is doubled when applied, so full steer
		// gives 2 degrees of roll.
		if(carSpeedKM > 10) {
			bodyTilt.z = Mathf.Lerp(bodyTilt.z, carSteer, Time.deltaTime * 20);
		} else {
			bodyTilt.z = 0;
		}
		carBody.localEulerAngles = bodyTilt * 2;
    }

	private Vector3 bodyTilt = new Vector3();
	#endregion
	
	#region Rotating
	
	protected virtual void RotateTireGraphic(Transform tireGraphic, Vector3 relativeVelocity)
	{
		// Spin per second is forward speed over radius in degrees: 10 m/s with a radius of 0.35
		// gives about 1637.
		tireGraphic.Rotate(((relativeVelocity.z / wheelRadius) * Mathf.Rad2Deg) * Time.deltaTime, 0, 0);
	}
	
    protected virtual void SteerTireGraphic(Transform steerColumn, float degree)
    {
    	Vector3 angles = steerColumn.localEulerAngles;
    	angles.y = degree;
    	steerColumn.localEulerAngles = angles;
    }
	#endregion
	
	#region Calculating
	protected virtual void OnWheelGrounded(Wheel wheel, int wheelIndex, ref WheelHit hit) {
		
	}
	
	protected virtual void CalculateState()
	{
		velocity = carRigidbody.velocity;
		relativeVelocity = carTransform.InverseTransformDirection(velocity);
		carSpeedM = velocity.magnitude;
		carSpeedKM = carSpeedM * 3.6f;
		
		canDrive = false;
		canSteer = false;
		isGrounded = true;
		
		// canDrive and canSteer need any wheel of their kind grounded; isGrounded needs all four
		// wheels grounded.
		for (int i = 0; i < 4; i++)
		{
			if (wheels[i].collider.isGrounded)
			{
				if (wheels[i].driveWheel)
				{
					canDrive = true;
				}
				else
				{
					canSteer = true;
				}
			}
			else if (isGrounded)
			{
				isGrounded = false;
			}
		}
		

		// flyTime accumulates while any wheel is off the ground and resets once all four touch.
		if (!isGrounded)
		{
			flyTime += Time.deltaTime;
		}
		else
		{
			flyTime = 0;
		}
	}
	#endregion
	
	#region Others
	
	
	//立正
	public void FlipCar()
	{
		// Rebuilds the rotation from forward with world up, dropping roll, then lifts the car half
		// a unit and stops all motion.
		carTransform.rotation = Quaternion.LookRotation(carTransform.forward);
		carTransform.position += Vector3.up * .5f;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}

	
	
	#endregion
	
	#endregion
	
	#region Property
	public AbstractDriver CarDriver
	{
		get
		{
			return carDriver;
		}
		set
		{
			this.carDriver = value;
		}
	}

	public virtual void OnPauseGame()
	{
		paused = true;
	}

	public virtual void OnResumeGame()
	{
		paused = false;
	}
	
	public bool IsPaused {
		get {return paused;}
	}

	public bool IsDrift {
		get
		{
			return driftState;
		}
	}
	#endregion
}
