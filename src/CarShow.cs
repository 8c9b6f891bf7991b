/*
 * Orbits the camera using touch drags, or mouse drags in the macOS player and editor. Update turns
 * input into a yaw x, a pitch y and a distance, and records recent pointer samples in a small ring
 * buffer. When the drag ends, that buffer gives a release velocity, which keeps spinning the yaw
 * and slows each frame. LateUpdate wraps and clamps the angles and then writes the rotation and
 * position. The static isEnable flag gates touch input only.
 */
using UnityEngine;

public class CarShow : MonoBehaviour
{
	public static bool isEnable = true;

	public Transform lookCar;

	public float Ymin;
	public float Ymax;
	Vector3 originPosition;
	Vector3 orginAngel;
	Camera showCamera;

	float x;
	float y;
	float z;

	float distance;

	private int fingerId = -1;

	float originDistance;

	Vector2 cancelVelocity;


	/// <summary>
	/// Five-slot ring buffer of recent pointer positions and times; -1 marks a slot that has never
	/// been filled.
	/// </summary>
	int NUM_PAST = 5;
	Vector2[] prePosition = new Vector2[5];
	float[] preTime = new float[] { -1, -1, -1, -1, -1 };
	/// <summary>
	/// Slot of the newest sample.
	/// </summary>
	int mLastTouch;

	/// <summary>
	/// Samples older than 0.2 s before the newest are left out of the velocity.
	/// </summary>
	float LONGEST_PAST_TIME = 0.2f;

	Vector2 screenScale;
	void Start ()
	{

		originPosition = transform.position;
		orginAngel = transform.eulerAngles;
		showCamera = camera;

		x = orginAngel.y;
		y = orginAngel.x;
		z = orginAngel.z;

		// Overwrites the inspector values: pitch runs from 10 to the starting pitch plus 25, so a
		// start of 15 gives 10 to 40.
		Ymin = 10;
		Ymax = y + 25;

		distance = Vector3.Distance (transform.position, lookCar.position);
		originDistance = distance;


	}

	private void AddTheTouchPoint (Vector2 position)
	{
		// Moves to the next slot with wrap-around, so slot 4 is followed by 0.
		int prev = (mLastTouch + 1 <= NUM_PAST - 1) ? mLastTouch + 1 : 0;
		prePosition [prev] = position;
		preTime [prev] = Time.time;
		mLastTouch = prev;
	}

	private Vector2 GetCurrentVeloity ()
	{
		// Walks back from the newest slot while samples stay inside the time window, stopping
		// before wrapping onto the newest; n ends on the oldest sample that qualifies.
		int m = mLastTouch, n = mLastTouch;
		float tooOld = preTime [m] - LONGEST_PAST_TIME;
		for (int k = (n - 1 > -1) ? n - 1 : NUM_PAST - 1; preTime [k] >= tooOld && k != m; k = (n - 1 > -1) ? n - 1 : NUM_PAST - 1)
			n = k;
		// Counts the samples from n to m; for example m=1, n=3 gives (1-3+5)%5+1 = 4, which is
		// slots 3, 4, 0 and 1.
		int nPast = (m - n + NUM_PAST) % NUM_PAST + 1;
		// A single sample would divide by zero time, so it yields no velocity.
		if (nPast < 2)
			return Vector2.zero;

		return (prePosition [m] - prePosition [n]) / (preTime [m] - preTime [n]);
	}

	/// <summary>
	/// A drag can only begin on a touch whose ray hits something on the camera's culling layers
	/// within its clip range.
	/// </summary>
	bool Raycast (Vector3 inpos)
	{
		RaycastHit hit;
		hit = new RaycastHit ();

		Ray r = showCamera.ScreenPointToRay (inpos);
		return Physics.Raycast (r, out hit, showCamera.farClipPlane - showCamera.nearClipPlane, showCamera.cullingMask);
	}

	void Update ()
	{ 
		if (Input.touchCount > 0) {
			
			if (isEnable) { 
				Touch _touch = Input.GetTouch (0);
				if (_touch.phase == TouchPhase.Began && Raycast (_touch.position)) {
					fingerId = _touch.fingerId;  
				} else if (fingerId != -1 && (_touch.phase == TouchPhase.Ended || _touch.phase == TouchPhase.Canceled)) {
					cancelVelocity = GetCurrentVeloity ();
					// Velocity is in pixels per second; at 500 px/s the scale gives 0.5 degrees of
					// yaw added per frame.
					cancelVelocity *= 0.001f;
					fingerId = -1;
				} else if (fingerId != -1) {
					AddTheTouchPoint (_touch.position);
					x += _touch.deltaPosition.x * .1f;
					y -= _touch.deltaPosition.y * .1f;
				}
			}
		}

		// This mouse path never sets fingerId, so any remaining spin still adds to yaw during a
		// mouse drag.
		if (Application.platform == RuntimePlatform.OSXPlayer
			|| Application.platform == RuntimePlatform.OSXEditor) {
			if (Input.GetMouseButton (0)) {
				x += Input.GetAxis ("Mouse X") * 1;
				y -= Input.GetAxis ("Mouse Y") * 1;
				AddTheTouchPoint (Input.mousePosition);
				distance -= Input.GetAxis ("Mouse Y") * .1f;
			} else if (Input.GetMouseButtonUp (0)) {
				cancelVelocity = GetCurrentVeloity ();
				cancelVelocity *= 0.001f;
			}
		}

		if (fingerId == -1)
			x += GetXSpeed ();

		// Keeps distance within one unit of the starting distance.
		distance = Mathf.Clamp (distance, originDistance - 1, originDistance + 1); 

	}


	private float GetXSpeed ()
	{
		// Spin decays 2% per frame until it drops to 0.1; from 0.5 that takes about 80 frames.
		if (Mathf.Abs (cancelVelocity.x) > 0.1f) {      
			cancelVelocity.x *= 0.98f;
			return cancelVelocity.x;
		}   
		return 0;

	}

	void LateUpdate ()
	{
		if (lookCar != null) {
			if (x < -360)
				x += 360;
			else if (x > 360)
				x -= 360;

			if (y < Ymin)
				y = Ymin;
			else if (y > Ymax)
				y = Ymax;
			// calculate
			Quaternion rotation = Quaternion.Euler (y, x, z);
			// The offset becomes the absolute position, so the orbit centres on the world origin.
			Vector3 position = rotation * new Vector3 (0.0F, 0.0F, -distance);

			// apply
			transform.rotation = rotation;
			transform.position = position;
		}
	}
}
