/*
 * Runs the showroom camera, which is this transform, around a fixed pivot in front of the
 * displayed car. Each frame it turns toward the look-at point and resets the angle ranges on
 * carShow. While canRotate is set, it plays an optional opening sweep and follows user drags. When
 * rotation is off and AdController allows it, the camera eases back to rotationEnd, which
 * SetRotationValue chooses. SetRotationValue and the manual-rotation branch both reset the shared
 * fields direction_x, lastDirection, canRotate_x and the two speeds, and RotateCarToLast consumes
 * them. The class also swaps in the displayed car and its paint, times the start-game animation
 * flag, and switches the cameras and view on or off.
 */
using fastJSON;
using UnityEngine;

public class CarShowWidget : MonoBehaviour {
	public float lookAtX;
	public float lookAtY = 1f;
	public float lookAtZ;
	public float delay = 2.5f;
	
	public GameObject carView;
	public RotateWithMouse carShow;
	public GameObject carCube;
	public GameObject mainCamera;
	public GameObject lightCamera;
	public float fieldviewspeed=16f;

    /// <summary>
    /// Angle limits passed to carShow each frame and on reset.
    /// </summary>
    private static float CAMERA_ANGLE_MIN_BACKGROUND = 10;
    private static float CAMERA_ANGLE_MAX_BACKGROUND = 25;
    private static float CAMERA_ANGLE_MIN_BACKGROUND_X = 0;
    private static float CAMERA_ANGLE_MAX_BACKGROUND_X = 0;

	private float CAMERA_ANGLE_MIN_OPERATE = 10;
	private float CAMERA_ANGLE_MAX_OPERATE = 25;
	private static Vector3 CAMERA_POS_OPERATE = new Vector3(-4.85f, 1.48f, 0);
	private static Vector3 CAMERA_ROT_OPERATE = new Vector3(11.5f, 90, 0);
	/// <summary>
	/// Base field of view; every use divides it by Constant.ratioChanged, and the light camera
	/// always copies the main camera's value.
	/// </summary>
	private static int CAMERA_VIEW_FIELD_OPERATE = 55;

    private Camera camMain;
    private Camera camLight;

    private Vector3 mainCameraPos;
    private Vector3 mainCameraEuler;
    private float mainCameraView;

    /// <summary>
    /// Set by StartCar and cleared by StopAnimation one second later.
    /// </summary>
    private bool startGameAnimationStart = false;
    public AudioSource startGameAudio;
	
    void Awake()
    {
    	// Cached here so Start can adjust both cameras.
    	camMain = mainCamera.GetComponent<Camera>();
    	camLight = lightCamera.GetComponent<Camera>();
    }
    void Start()
    {
    	// Applied once, so the inspector field of view is divided by the ratio a single time.
    	camMain.fieldOfView /=  Constant.ratioChanged;
		camLight.fieldOfView = camMain.fieldOfView;
		
		ChangeCameraInRunTime();
		// Pivot for every RotateAround call; it is fixed at Start, while the LookAt in
		// ChangeCameraInRunTime rereads the lookAt fields each frame.
		_target = new Vector3(lookAtX,lookAtY,lookAtZ);
    }

    // Update is called once per frame
    void Update ()
    {
    	ChangeCameraInRunTime();
    	if(canRotate)
    	{
    		if(startRotate)
    		{
	    		RotateCarStart();
    		}
    		// The auto-return state is reset every frame during manual rotation, so when canRotate
    		// turns off the return picks a fresh direction and speed.
    		RotateCameraInRunTime();
    		direction_x = 0;
    		lastDirection = 0;
    		canRotate_x = true;
    		y_speed = 0;
    	}
    	// Automatic return runs only while manual rotation is off and AdController permits it.
    	if(!canRotate&&AdController.instance.canRotate){
    		RotateCarToLast();
    	}
    }
    /// <summary>
    /// Chooses the return orientation by view name; any unknown name falls back to Ros, the same as
    /// "main". Clearing the shared state makes the next return choose its direction and speed
    /// again.
    /// </summary>
    public void SetRotationValue(string name)
    {
    	switch (name)
    	{
    		case "main":
    				rotationEnd = AdController.instance.Ros;
    			break;
    		case "carview1":
    				rotationEnd = AdController.instance.carViewRos_1;
    			break;
    		case "carview2":
    				rotationEnd = AdController.instance.carViewRos_2;
    			break;
    		default:
    				rotationEnd = AdController.instance.Ros;
    			break;
    	}
    	direction_x = 0;
    	lastDirection = 0;
    	canRotate_x = true;
    	x_speed = 0;
    	y_speed = 0;
    }
    /// <summary>
    /// Sweeps the yaw up to rotateStartR.y. The step is fixed on the first frame at 4% of the gap,
    /// so a 50-degree gap turns 2 degrees per frame, and the field of view narrows by
    /// fieldviewspeed per second during the sweep.
    /// </summary>
    public void RotateCarStart()
    {
    	if(AdController.instance.rotateStartR.y - this.transform.rotation.eulerAngles.y > 0){
    		if(x_speed == 0)
    		{
	    		x_speed = (AdController.instance.rotateStartR.y - this.transform.rotation.eulerAngles.y) * 0.04f;
    		}
    		
    		this.transform.RotateAround(_target, Vector3.up, x_speed);

    		camMain.fieldOfView -= fieldviewspeed * Time.deltaTime;
    		camLight.fieldOfView = camMain.fieldOfView;
    	}else{
    		x_speed = 0;
    		// A gap of zero or less ends the sweep and frees x_speed for the pitch return.
    		startRotate = false;
    	}
    }
    public void RotateCarToLast()
    {
    	if(canRotate_x)
    	{
    		// Beyond 5 degrees the yaw step is fixed on the first frame at 2% of the gap times
    		// autoRotateSpeedTimes; a 90-degree gap at 1x turns 1.8 degrees per frame.
    		if(Mathf.Abs(this.transform.rotation.eulerAngles.y - rotationEnd.y) > 5){
    			if(direction_x == 0)
    			{
    				// A gap between 0 and 180 degrees, or below -180, means turning negative is
    				// shorter; any other gap turns positive.
    				if((this.transform.rotation.eulerAngles.y - rotationEnd.y > 0 && (this.transform.rotation.eulerAngles.y - rotationEnd.y) < 180) || this.transform.rotation.eulerAngles.y - rotationEnd.y < -180)
    				{
    					direction_x = 2;
    				}else{
    					direction_x = 1;
    				}
		    		y_speed = Mathf.Abs(this.transform.rotation.eulerAngles.y - rotationEnd.y) * 0.02f * AdController.instance.autoRotateSpeedTimes; 
    			}

    			// The side is checked again each frame; if it no longer matches the chosen one,
    			// the camera has crossed the target, and canRotate_x is cleared so yaw stops until
    			// SetRotationValue or manual rotation resets it.
    			if((this.transform.rotation.eulerAngles.y - rotationEnd.y > 0 && (this.transform.rotation.eulerAngles.y - rotationEnd.y) < 180) || this.transform.rotation.eulerAngles.y - rotationEnd.y < -180)
    			{
    				lastDirection = 2;
    			}else{
    				lastDirection = 1;
    			}

    			if(direction_x != lastDirection)
    			{
    				direction_x = 0;
    				lastDirection = 0;
		    		canRotate_x = false;
    			}

    			// Direction 1 turns by a positive angle about world up, and anything else by a
    			// negative one.
    			if(direction_x == 1)
    			{
		    		this.transform.RotateAround(_target, Vector3.up, y_speed);
    			}else{
		    		this.transform.RotateAround(_target, Vector3.up, -y_speed);
    			}
    		}else if(Mathf.Abs(this.transform.rotation.eulerAngles.y - rotationEnd.y) > 0){

	    		y_speed = Mathf.Abs(this.transform.rotation.eulerAngles.y - rotationEnd.y) * 0.02f * AdController.instance.autoRotateSpeedTimes;

    			if(direction_x == 0)
    			{
    				if((this.transform.rotation.eulerAngles.y - rotationEnd.y > 0 && (this.transform.rotation.eulerAngles.y - rotationEnd.y) < 180) || this.transform.rotation.eulerAngles.y - rotationEnd.y < -180)
    				{
    					direction_x = 2;
    				}else{
    					direction_x = 1;
    				}
    			}

    			if((this.transform.rotation.eulerAngles.y - rotationEnd.y > 0 && (this.transform.rotation.eulerAngles.y - rotationEnd.y) < 180) || this.transform.rotation.eulerAngles.y - rotationEnd.y < -180)
    			{
    				lastDirection = 2;
    			}else{
    				lastDirection = 1;
    			}

    			if(direction_x != lastDirection)
    			{
    				direction_x = 0;
    				lastDirection = 0;
		    		canRotate_x = false;
    			}

    			if(direction_x == 1)
    			{
		    		this.transform.RotateAround(_target, Vector3.up, y_speed);
    			}else{
		    		this.transform.RotateAround(_target, Vector3.up, -y_speed);
    			}
    		}

    		
    	}
    	// Pitch uses the same scheme with a 3-degree threshold. The step is signed by the gap and
    	// applied negated about the camera's right axis, so it always turns toward rotationEnd.x.
    	if(this.transform.rotation.eulerAngles.x - rotationEnd.x > 3){
    		if(x_speed == 0)
    		{
	    		x_speed = (this.transform.rotation.eulerAngles.x - rotationEnd.x) * 0.02f * AdController.instance.autoRotateSpeedTimes;
    		}
    		
    		this.transform.RotateAround(_target, this.transform.right, - x_speed);
    	}else if(this.transform.rotation.eulerAngles.x - rotationEnd.x > 0){
    		x_speed = (this.transform.rotation.eulerAngles.x - rotationEnd.x) * 0.02f * AdController.instance.autoRotateSpeedTimes;
    		this.transform.RotateAround(_target, this.transform.right, - x_speed);
    	}
    	if(this.transform.rotation.eulerAngles.x - rotationEnd.x < -3){
    		if(x_speed == 0)
    		{
	    		x_speed = (this.transform.rotation.eulerAngles.x - rotationEnd.x) * 0.02f * AdController.instance.autoRotateSpeedTimes;
    		}
    		
    		this.transform.RotateAround(_target, this.transform.right, - x_speed);
    	}else if(this.transform.rotation.eulerAngles.x - rotationEnd.x < 0){
    		x_speed = (this.transform.rotation.eulerAngles.x - rotationEnd.x) * 0.02f * AdController.instance.autoRotateSpeedTimes;
    		this.transform.RotateAround(_target, this.transform.right, - x_speed);
    	}
    	// The field of view widens back toward 55 over the ratio, as Start and the reset set it, at
    	// half the sweep speed, stopping within 0.05.
    	if(CAMERA_VIEW_FIELD_OPERATE/Constant.ratioChanged - camMain.fieldOfView > 0.05){
			camMain.fieldOfView += fieldviewspeed/2 * Time.deltaTime;
			camLight.fieldOfView = camMain.fieldOfView;
    	}
    }
    /// <summary>
    /// A drag comes from the left mouse button in the Windows editor, or from a single moving touch
    /// on Android or iOS; either one cancels the opening sweep.
    /// </summary>
    private void RotateCameraInRunTime()
    {
		#region Multi-platform
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (Input.GetMouseButton(0)) {
				x_speed = 0;
				startRotate = false;
			    float mouseX = Input.GetAxis("Mouse X");
			    float mouseY = -Input.GetAxis("Mouse Y");
			    Rotate_XY(mouseX, mouseY);         
			}
		}
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (Input.touchCount == 1) {
				if (Input.GetTouch(0).phase == TouchPhase.Moved) {
					x_speed = 0;
					startRotate = false;
				    float mouseX = Input.GetAxis("Mouse X");
				    float mouseY = -Input.GetAxis("Mouse Y");
				    Rotate_XY(mouseX, mouseY); 
				}
			}
		}
		#endregion
    }

    private void Rotate_XY(float x, float y)
    {
        // Pitch is applied only if the resulting x angle falls strictly between minAngle and
        // maxAngle; yaw has no limit. With rotateSpeed 100, input 0.5 and deltaTime 0.02, the step
        // is 1 degree.
        float vertical = transform.rotation.eulerAngles.x + AdController.instance.rotateSpeed * y * Time.deltaTime;
        if(vertical>AdController.instance.minAngle && vertical<AdController.instance.maxAngle)
        {
            transform.RotateAround(_target, this.transform.right, AdController.instance.rotateSpeed * y * Time.deltaTime);
        }

        transform.RotateAround(_target, Vector3.up, AdController.instance.rotateSpeed * x * Time.deltaTime);
    }

    private void ChangeCameraInRunTime()
    {
        // Runs every frame before any rotation, so rotations begin from a camera already facing
        // the look-at point.
        transform.LookAt(new Vector3(lookAtX, lookAtY, lookAtZ));
    	carShow.ResetAngleRangeY(CAMERA_ANGLE_MIN_OPERATE, CAMERA_ANGLE_MAX_OPERATE);
		carShow.ResetAngleRangeX(CAMERA_ANGLE_MIN_BACKGROUND_X, CAMERA_ANGLE_MAX_BACKGROUND_X);
    }

	/// <summary>
	/// Replaces the displayed car. The new car is created at carCube's local pose, moved under
	/// carCube's parent at local zero and painted, and then the old car is destroyed and carShow is
	/// pointed at the new one.
	/// </summary>
	public void ShowCar(CarInfo carInfo)
    {
    	// Hide last car default transform
        CarLightRotation lightRotate = carCube.GetComponent<CarLightRotation>();
        if (lightRotate != null)
        {
            lightRotate.Hide();
        }

    	// Show new car transform
    	Transform parentTransform = carCube.transform;
        GameObject viewCar = CarFacotry.CreateViewCar(carInfo.Alias, parentTransform.localPosition, parentTransform.localRotation);
        //Add rotation
        viewCar.AddComponent<CarLightRotation>();
        // Add rigidbody to new car transform
        Rigidbody carRigidbody = viewCar.AddComponent<Rigidbody>();
        carRigidbody.useGravity = false;
        carRigidbody.isKinematic = true;
        viewCar.GetComponent<Transform>().parent = parentTransform.parent;
        //set localposition as Vector3.zero
        viewCar.transform.localPosition = new Vector3(0, 0, 0);
        // Make car shadow visable
        Transform viewShadow = viewCar.transform.FindChild("Shadow");
        if(null != viewShadow)
        {
            viewShadow.gameObject.SetActive(true);
        }
        
        MaterialFactory.SetupForView(carInfo, viewCar, carInfo.GetCurrentSelectedPaint());

        //destroy old Cube
        Object.Destroy(carCube);
        carCube = viewCar;
        carShow.carCube = carCube.transform;
    }

    public void UpdateCarPaint(CarInfo carinfo, PaintInfo info)
    {
        MaterialFactory.SetupForView(carinfo, carCube, info);
    }
	
	/// <summary>
	/// Restores AdController's stored camera pose and sets the field of view range to the base
	/// value plus or minus 5, which is 50 to 60.
	/// </summary>
	public void ResetCarView4OperateView()
	{
		transform.localPosition = AdController.instance.Pos;
		transform.localEulerAngles = AdController.instance.Ros;
		carShow.StopView();
    	ResetFieldOfView4OperateView();

    	carShow.ResetFieldOfViewRange(CAMERA_VIEW_FIELD_OPERATE-5, CAMERA_VIEW_FIELD_OPERATE+5);
        carShow.ResetAngleRangeY(CAMERA_ANGLE_MIN_OPERATE, CAMERA_ANGLE_MAX_OPERATE);
        carShow.ResetAngleRangeX(CAMERA_ANGLE_MIN_BACKGROUND_X, CAMERA_ANGLE_MAX_BACKGROUND_X);
	}
	
	public void ResetFieldOfView4OperateView()
	{
		camMain.fieldOfView = CAMERA_VIEW_FIELD_OPERATE/Constant.ratioChanged;
		camLight.fieldOfView = camMain.fieldOfView;
	}

    public void ShowOperateView()
    {
		carShow.ShowOperateView();
    }

    public void StartCar()
    {
        startGameAnimationStart = true;
        // Invoke looks up the method by name, so renaming StopAnimation or StartCar would silently
        // stop these timers.
        Invoke("StopAnimation", 1);
    }

    /// <summary>
    /// Turns the car to 225 degrees of yaw, plays the audio, and after delay seconds (2.5 by
    /// default) calls StartCar, which raises the animation flag for one second.
    /// </summary>
    public void ShowStartGameAnimation()
    {
        carCube.transform.localEulerAngles = new Vector3(0, 225, 0);
        startGameAudio.Play();
        Invoke("StartCar", delay);
    }

    protected void StopAnimation()
    {
        startGameAnimationStart = false;
    }
    
    public void Hide()
    {
        Disabled();
    }

    /// <summary>
    /// Hide goes through here; Enabled reverses each step.
    /// </summary>
    public void Disabled()
    {
        carShow.Disabled();
        mainCamera.GetComponent<Camera>().enabled = false;
        lightCamera.GetComponent<Camera>().enabled = false;
        carView.SetActive(false);
    }

    public void Enabled()
    {
        carShow.Enabled();
        mainCamera.GetComponent<Camera>().enabled = true;
        lightCamera.GetComponent<Camera>().enabled = true;
        carView.SetActive(true);
    }
    
    private Vector3 _target;

    public bool canRotate = false;
    public bool canRotate_x = false;
    
    public bool startRotate = false;
    public bool start_x = false;
    public bool start_y = false;
    
    public int direction_x = 0;//0:no rotate   1:left rotate   2:right rotate
    public int direction_y = 0;
    /// <summary>
    /// Stored as a float but compared with the int direction_x.
    /// </summary>
    public float lastDirection = 0;//1:left rotate   2:right rotate
    /// <summary>
    /// Zero means no step has been fixed yet; the start sweep, the pitch return and the resets all
    /// share this value.
    /// </summary>
    public float x_speed = 0;
    public float y_speed = 0;

    /// <summary>
    /// Target orientation in Euler angles, set by SetRotationValue.
    /// </summary>
    public Vector3 rotationEnd;
}
