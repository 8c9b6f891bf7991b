/*
 * Attaches itself to the race manager's object and builds one StrategyGroup each for hard, mid and
 * low AI cars. The groups run on a timed heartbeat rather than every frame. Each beat first lets
 * every grouped car try AutoN2O, then updates the three groups.
 */
using UnityEngine;

public class StrategyManager : MonoBehaviour {
	public enum HeroEvent {
		NONE = 0,
		
		 FireNitro = 1,             //　−　使用Ｎ２Ｏ
	    FireNitroEnd = 2,          //　−　Ｎ２Ｏ終了
	      CrashRoadSide = 3,         //　−　衝撃道路他 
	      CrashAI = 4,               //　−　AI車両との接触
	      Overtake = 5,              //　−　追い抜き
	      Behind = 6,                //　−　追い抜かれるとき
	      DriftStart = 7,            //　−　ドリフト開始
	      DriftStop = 8,             //　−　ドリフト終了
	      DriftNitro = 9,            //　−　ドリフト中に、Ｎ２Ｏ加速
	      DriftNitroEnd = 10         //　−　ドリフト中に、Ｎ２Ｏ加速終了
	};
	
	private const float STRATEGRY_HEARTBEAT_TIMEBEGIN = 10.0f;
	
	private float STRATEGRY_HEARTBEAT_TIMEOUT_INTERVAL = 1.0f;
	
	private RaceManager raceMgr = null;
	private WMCar hero = null;
	private WMCar[] cars = null;
	
	private StrategyGroup[] groups = new StrategyGroup[3];
	
	static public StrategyManager Init(RaceManager mgr) {
		StrategyManager strategyMgr = mgr.gameObject.AddComponent<StrategyManager>();
		strategyMgr.Setup(mgr);
		return strategyMgr;
	}
	
	/// <summary>
	/// Reset uses the groups, so Setup must create them first; Init calls them in that order.
	/// </summary>
	protected virtual void Setup(RaceManager mgr) {
		raceMgr = mgr;
		cars	= mgr.cars;
		hero	= raceMgr.racer;
		
		groups[0] = new StrategyGroup(WMCar.CarType.AI_HARD, mgr);
		groups[1] = new StrategyGroup(WMCar.CarType.AI_MID, mgr);
		groups[2] = new StrategyGroup(WMCar.CarType.AI_LOW, mgr);
		
		Reset();
	}
	
	public virtual void Reset() {
		groups[0].Reset();
		groups[1].Reset();
		groups[2].Reset();
		
		// Cancelling first keeps repeated Reset calls from stacking heartbeats; the first beat
		// comes 10 s later, then one per second.
		CancelInvoke("HeartBeatTest");
		InvokeRepeating("HeartBeatTest",STRATEGRY_HEARTBEAT_TIMEBEGIN,STRATEGRY_HEARTBEAT_TIMEOUT_INTERVAL);
	}
	
	/// <summary>
	/// Finds the player's neighbours by standing in raceMgr.cars. The car at standing + 1 is
	/// checked before the one at standing − 1, and only the first car within 3 units hits the
	/// player.
	/// </summary>
	private void HitHeroTest() {
		if (hero.standing < raceMgr.PlayerCount - 1) {
			WMCar nextCar = raceMgr.cars[hero.standing + 1];
			if (Mathf.Abs(hero.PassDistance - nextCar.PassDistance) < 3) {
				nextCar.HitCar(hero);
				return;
			}
		}
		
		if (hero.standing > 0) {
			WMCar preCar = raceMgr.cars[hero.standing - 1];
			if (Mathf.Abs(hero.PassDistance - preCar.PassDistance) < 3) {
				preCar.HitCar(hero);
				return;
			}
		}
	}
	
	private void AutoN2OTest() {
			groups[0].AutoN2OTest();
			groups[1].AutoN2OTest();
			groups[2].AutoN2OTest();
	}
	
	virtual protected void HeartBeatTest() {
		AutoN2OTest();
		
		groups[0].Update();
		groups[1].Update();
		groups[2].Update();
	}
	
	virtual public void OnNewLap(int lap) {
		
	}
	
	public void OnHeroEvent(HeroEvent evt) {

	}
};
