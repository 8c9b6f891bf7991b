/*
 * Turn tutorial step that localizes its brake and turn labels at start, shows touch or tilt hints
 * according to input mode, and keeps the screen collider enabled while the step is active.
 */
using UnityEngine;

public class ViewTouchTurn : AbstractTutorialView
{
	public GameObject gravityTurn;
	public GameObject touchTurn;
	public UILabel labelGravityBrakeLeft;
	public UILabel labelGravityBrakeRight;
	public UILabel labelTouchBrakeLeft;
	public UILabel labelTouchBrakeRight;
	public UILabel labelTouchTurnLeft;
	public UILabel labelTouchTurnRight;

	private float showtime;
	private bool istrue = false;
	
	// Use this for initialization
	void Start () {
		labelGravityBrakeLeft.text = labelTouchBrakeLeft.text = i18n.GetString (582);
		labelGravityBrakeRight.text = labelTouchBrakeRight.text = i18n.GetString (582);
		labelTouchTurnLeft.text = i18n.GetString(580);
		labelTouchTurnRight.text = i18n.GetString(581);
	}
	
	void OnEnable()
	{
		// Both branches enable the screen collider in the same way; only the hint object differs.
		if(tc.isScreenInputMode()) {
			touchTurn.SetActive(true);
			tc.EnableScreenCollider(true, 0.5f);
		} else {
			gravityTurn.SetActive(true);
			tc.EnableScreenCollider(true, 0.5f);
		}
	}
	
	void Update() {
	}
	
	void OnDisable() {
		tc.EnableScreenCollider(false, 0.5f);
	}
}
