using UnityEngine;
public enum btnMode{
	modeRun,
	modePause,
};
/// <summary>
/// Welcome starts the tutorial race only in modeLevel; over is fixed at 3.
/// </summary>
public enum TutorialMode

{
	modeLevel,
	modeGetCar,
	modeUpgradeCar,
	over=3
}

public enum carPoint{
	Left,
	Middle,
	Right,
}

public enum repairState{
	needRepair,
	repair_ing,
	noNeedRepair,
}

public enum rewardType{
	None,
	EXPCoin,
	Coin,
	Car,
}
