/*
 * Drift tutorial step. On enable it sets the next step's distance, shows a left or right drift
 * message with touch or tilt hints depending on input mode, and targets the section after the one
 * at this step's distance. Hero events route drift start, drift stop and roadside crashes here. A
 * drift whose span covers the start or end of the target section, with no crash during it, stores
 * PassDrift as 1, which stops further checks and further showing.
 */
using UnityEngine;

public class ViewTouchDrift : AbstractTutorialView
{
	const string KEY_PASSDRIFT = "PassDrift1";
	public GameObject touchRight;
	public GameObject touchLeft;
	public GameObject gravityRight;
	public GameObject gravityLeft;
	public float[] stepDistances;
	public int[] leftOrRight;
	
	public UILabel labelGravityBrakeLeft;
	public UILabel labelGravityBrakeRight;
	public UILabel labelTouchBrakeLeft;
	public UILabel labelTouchBrakeRight;
	public UILabel labelTouchTurnLeft;
	public UILabel labelTouchTurnRight;

	private int currentStep = 0;
	private WMSection currentSection;
	private float beginDistance;
	private float endDistance;
	private bool crashRoadSide;

    /// <summary>
    /// Persisted pass flag; setting it also marks the level 13 guide finished.
    /// </summary>
    private int PassDrift {
        get { return PlayerPrefs.GetInt(KEY_PASSDRIFT, 0); }
        set { PlayerPrefs.SetInt(KEY_PASSDRIFT, value); RaceConst.GuideFinished_LEVEL_13 = true; }
    }

	// Use this for initialization
	void Start () {
		labelGravityBrakeLeft.text = labelTouchBrakeLeft.text = i18n.GetString (582);
		labelGravityBrakeRight.text = labelTouchBrakeRight.text = i18n.GetString (582);
		labelTouchTurnLeft.text = i18n.GetString(580);
		labelTouchTurnRight.text = i18n.GetString(581);
	}
	
    void OnEnable()
    {
		// The last step has no following distance, so showDistance keeps its current value.
		if(tc.viewIndex < stepDistances.Length - 1) {
			showDistance = stepDistances[tc.viewIndex + 1];
		}
		// leftOrRight is also indexed by viewIndex, so it needs an entry for every step.
		if(leftOrRight[tc.viewIndex] == 0) {
			if(tc.isScreenInputMode()) {
				tc.ShowMsgBox(0, 603, 580, 604, 605, 606, 599);
				touchLeft.SetActive(true);
			} else {
				tc.ShowMsgBox(0, 626, 627, 604, 605, 606, 599);
				gravityLeft.SetActive(true);
			}
		} else {
			if(tc.isScreenInputMode()) {
				tc.ShowMsgBox(0, 603, 581, 604, 605, 606, 599);
				touchRight.SetActive(true);
			} else {
				tc.ShowMsgBox(0, 626, 628, 604, 605, 606, 599);
				gravityRight.SetActive(true);
			}
		}
		currentSection = tc.raceMgr.raceway.FindSection(stepDistances[tc.viewIndex]).Next;
		Debug.Log("next drift :" + currentSection.gameObject.name + ", from:" + currentSection.distance + ", distance:" + currentSection.length);
    }

    void OnDisable()
    {
		touchRight.SetActive(false);
		touchLeft.SetActive(false);
		gravityRight.SetActive(false);
		gravityLeft.SetActive(false);
    }
	
	public override bool NeedShow()
	{
		// Shown at most three times, and only until a drift has passed.
		if (ShowCount < 3 && PassDrift == 0)
        {
			return true;
		}

		RaceConst.GuideFinished_LEVEL_13 = true;
        return false;
	}
	
	
	public void OnHeroEvent(StrategyManager.HeroEvent evt)
	{
		Debug.Log("OnHeroEvent ================ " + evt);
		if (PassDrift == 1)
			return;
		
		switch (evt)
		{
		case StrategyManager.HeroEvent.CrashAI:
		case StrategyManager.HeroEvent.Overtake:
		case StrategyManager.HeroEvent.Behind:
			//cross with RaceCar
			//cross with ai RaceCar
			break;
		case StrategyManager.HeroEvent.CrashRoadSide:
			OnCrash(RaceManager.instance.racer);
			break;
			
		case StrategyManager.HeroEvent.DriftStart:
			OnDriftStart(RaceManager.instance.racer);
			break;
			
		case StrategyManager.HeroEvent.DriftStop:
			OnDriftStop(RaceManager.instance.racer);
			break;
		}
	}
	
	void OnDriftStart(WMCar car)
	{
		beginDistance = car.PassDistance;
		Debug.Log("OnDriftStart =================:" + beginDistance);
	}
	
	void OnDriftStop(WMCar car)
	{
		// A crash during the drift or a missing target section voids the attempt. Example: a drift
		// from 100 to 140 over a section starting at 120 with length 50 passes, since 120 lies
		// within 100..140.
		if(!crashRoadSide && currentSection != null) {
			endDistance = car.PassDistance;
			float check1 = currentSection.distance;
			float check2 = currentSection.distance + currentSection.length;

			Debug.Log("OnDriftStop:" + beginDistance + " to " + endDistance + ", check begin:" + check1 + " => " + check2);

			if(check1 >= beginDistance && check1 <= endDistance ||
			   check2 >= beginDistance && check2 <= endDistance) {
				Debug.Log("OnDriftStop ======= drift SUCCESS===================");
           		PassDrift = 1;
			}
		}
        // Cleared on every stop, so a crash only voids the drift it happened in.
        crashRoadSide = false;
	}
	
	void OnCrash(WMCar car)
	{
		// Only crashes while drifting count; other roadside crashes leave the flag unset.
		if(car.driftState) {
			crashRoadSide = true;
		}
	}
}
