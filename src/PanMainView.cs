using UnityEngine;

/// <summary>
/// The main menu the game opens (with NewMainView, its controller, on the same object): the
/// player's car in the showroom, the title bar, and the buttons to the garage, the level select
/// and the menu of MainScene (help, service, online video, exit...).
/// </summary>
public class PanMainView : MonoBehaviour
{
	/// <summary>
	/// 1 when the menu is entered for the garage (MainController.ShowGarage; Welcome sets it too):
	/// Start opens the garage and clears it.
	/// </summary>
	public static int entry;

	public AnimationWidget[] animationWidget;

	public LabelButtonWidget btnGarage;

	public LabelButtonWidget btnLevel;

	public LabelButtonWidget btnMenu;

	public UILabel labelCarName;

	private NewMainView controller;

	void Start()
	{
		controller = GetComponent<NewMainView>();
		NewTitleBarInfoWidget.Create(gameObject, controller, CommonController.instance);
		btnGarage.SetDelegate((GameObject button) => ShowView(SceneConstant.VIEW_GARAGE));
		btnLevel.SetDelegate((GameObject button) => ShowView(SceneConstant.VIEW_LEVEL));
		btnMenu.SetDelegate(ShowMenu);
		UpdateCarInfo();
		if (entry == 1)
		{
			entry = 0;
			SceneConstant.ReplaceScene(controller, SceneConstant.VIEW_MAIN, SceneConstant.VIEW_GARAGE);
		}
	}

	private void ShowView(int index)
	{
		AudioManager.instance.PlayButtonOnClick();
		SceneConstant.ReplaceScene(controller, SceneConstant.VIEW_MAIN, index);
	}

	private void ShowMenu(GameObject button)
	{
		AudioManager.instance.PlayButtonOnClick();
		Constant.ReplaceScene(Application.loadedLevelName, Constant.SCENE_NAME_MAIN);
	}

	public void MoveOut()
	{
		foreach (AnimationWidget widget in animationWidget)
		{
			widget.Out();
		}
	}

	/// <summary>
	/// Shows the current car (after a gift pack gave one).
	/// </summary>
	public void UpdateCarInfo()
	{
		labelCarName.text = CarInfoManager.GetCurrentCarInfo().CarName;
		CommonController.instance.EnableView();
	}

	public void UpdateCarPaint(PaintInfo paint)
	{
		CommonController.instance.carShowWidget.UpdateCarPaint(CarInfoManager.GetCurrentCarInfo(), paint);
	}
}
