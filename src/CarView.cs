using UnityEngine;

/// <summary>
/// The garage (with CarController): the car list, the selected car's buttons to buy it (coins, EXP
/// coins or videos) or to open the paint and upgrade panels, and the title bar. animationWidget:
/// [0] the frame, [1] the car list with its buttons, [2] the paint/upgrade panel, [3] the hint
/// shown until a panel is first opened.
/// </summary>
public class CarView : MonoBehaviour
{
	/// <summary>
	/// Videos watched toward a video car, by car id.
	/// </summary>
	public const string KEY_VIDEO_COUNT = "CAR_VIDEO_COUNT_";

	public PanelType Type { get; set; }

	public GameObject panelPaint;
	public GameObject panelUpgrade;
	public GameObject panelVideo;
	public GameObject unlockCarByLevel;
	public GameObject particleUnlock;
	public GameObject particleUpgrade;
	public GameObject[] tutorials;

	public AnimationWidget[] animationWidget;

	public CarShowWidget carShowWidget;

	public NewTitleBarInfoWidget titleBar;

	public ItemCarWidget[] cars;

	public LabelButtonWidget[] paints;

	public LabelButtonWidget btnBack;
	public LabelButtonWidget btnBuyCar;
	public LabelButtonWidget btnBuyCarByEXPCoin;
	public LabelButtonWidget btnVideoCar;
	public LabelButtonWidget btnToPaintPanel;
	public LabelButtonWidget btnToUpgradePanel;
	public LabelButtonWidget btnUpgrade;
	public LabelButtonWidget btnWatchVideo;
	public LabelButtonWidget btnCloseVideo;

	public UILabel labelCarName;
	public UILabel labelSpeed;
	public UILabel labelLevel;
	public UILabel labelVideo;

	public UIEventListener.VoidDelegate delBack;
	public UIEventListener.VoidDelegate delUpgrade;
	public UIEventListener.VoidDelegate delBuyCar;
	public UIEventListener.VoidDelegate delVideoCar;
	public UIEventListener.VoidDelegate delBuyCarByEXPCoin;
	public UIEventListener.VoidDelegate delToPaintPanel;
	public UIEventListener.VoidDelegate delToUpgradePanel;

	private AbstractController controller;

	private int selectId;

	private int tutorialStep;

	void Start()
	{
		btnBack.SetDelegate(delBack);
		btnUpgrade.SetDelegate(delUpgrade);
		btnBuyCar.SetDelegate(delBuyCar);
		btnVideoCar.SetDelegate(delVideoCar);
		btnBuyCarByEXPCoin.SetDelegate(delBuyCarByEXPCoin);
		btnToPaintPanel.SetDelegate(delToPaintPanel);
		btnToUpgradePanel.SetDelegate(delToUpgradePanel);
		btnWatchVideo.SetDelegate(WatchVideo);
		btnCloseVideo.SetDelegate((GameObject button) => Btn_VideoPanel(false));
		for (int i = 0; i < cars.Length; i++)
		{
			int id = i;
			cars[i].carId = id;
			UIEventListener.Get(cars[i].gameObject).onClick = (GameObject button) => SelectCar(id);
		}
		for (int i = 0; i < paints.Length; i++)
		{
			int index = i;
			paints[i].SetDelegate((GameObject button) => ChangePaint(index));
		}
		Resume();
	}

	public void SetNeededController(AbstractController controller, CommonController commonController)
	{
		this.controller = controller;
		titleBar.SetNeededController(controller, commonController);
	}

	public int GetSelectId()
	{
		return selectId;
	}

	/// <summary>
	/// Shows a car of the list; an unlocked one becomes the player's car.
	/// </summary>
	private void SelectCar(int id)
	{
		AudioManager.instance.PlayButtonOnClick();
		selectId = id;
		CarInfo info = CarInfoManager.GetCarInfoById(id);
		if (!info.IsLocked)
		{
			CarInfoManager.ChangeCarById(id);
		}
		UpdateCar(info);
		UpdateCarInfo(info);
	}

	private void ChangePaint(int index)
	{
		CarInfo info = CarInfoManager.GetCarInfoById(selectId);
		if (info.IsLocked)
		{
			ToastWidget.Toast(GameObject.FindGameObjectWithTag(Constant.TAG_PANEL_ROOT), i18n.GetString(104));
			return;
		}
		info.ChangePaint(index);
		carShowWidget.UpdateCarPaint(info, info.GetCurrentSelectedPaint());
		titleBar.UpdateData(null);
		UpdateCar(info, false);
	}

	/// <summary>
	/// Shows the car in the showroom and its paints (a locked paint shows its price).
	/// </summary>
	public void UpdateCar(CarInfo info)
	{
		UpdateCar(info, true);
	}

	private void UpdateCar(CarInfo info, bool showCar)
	{
		if (showCar)
		{
			carShowWidget.ShowCar(info);
		}
		for (int i = 0; i < paints.Length; i++)
		{
			paints[i].gameObject.SetActive(i < info.PaintArray.Length);
			if (i < info.PaintArray.Length)
			{
				PaintInfo paint = info.PaintArray[i];
				paints[i].SetLabel(paint == info.GetCurrentSelectedPaint() ? "[*]" : paint.IsLocked ? paint.Price.ToString() : string.Empty);
			}
		}
	}

	/// <summary>
	/// The car's name, speed and level, and the buttons that fit it: buying while it is locked,
	/// the paint and upgrade panels once it is the player's.
	/// </summary>
	public void UpdateCarInfo(CarInfo info)
	{
		labelCarName.text = info.CarName;
		labelSpeed.text = info.CurrentMaxSpeed.ToString();
		labelLevel.text = info.Level + "/" + CarInfo.MAX_LEVEL;
		bool locked = info.IsLocked;
		btnBuyCar.gameObject.SetActive(locked && (info.BuyType == CarInfo.BUY_COIN || info.BuyType == CarInfo.BUY_VIDEO));
		btnBuyCar.SetLabel(info.BuyShopInfo.BuyInfo.price.ToString());
		btnBuyCarByEXPCoin.gameObject.SetActive(locked && info.BuyType == CarInfo.BUY_EXP);
		btnBuyCarByEXPCoin.SetLabel(info.VideoTimesOrEXPCoin + " EXP");
		btnVideoCar.gameObject.SetActive(locked && info.BuyType == CarInfo.BUY_VIDEO);
		btnToPaintPanel.gameObject.SetActive(!locked);
		btnToUpgradePanel.gameObject.SetActive(!locked);
	}

	public void UpdateAllCarInfo()
	{
		foreach (ItemCarWidget car in cars)
		{
			car.UpdatePrice();
			car.UpdateLock();
		}
	}

	public void SetUnlockParticle(bool show)
	{
		particleUnlock.SetActive(show);
	}

	public void SetUpgradeParticle(bool show)
	{
		particleUpgrade.SetActive(show);
	}

	/// <summary>
	/// Moves the garage tutorial's hint on to the next one.
	/// </summary>
	public void ShowNextTutorial()
	{
		tutorialStep = ComponentConstant.ShowNextHint(tutorials, tutorialStep);
	}

	/// <summary>
	/// The video offer of a video car: how many videos are watched of the number it takes.
	/// </summary>
	public void Btn_VideoPanel(bool show)
	{
		panelVideo.SetActive(show);
		CarInfo info = CarInfoManager.GetCarInfoById(selectId);
		labelVideo.text = PlayerPrefs.GetInt(KEY_VIDEO_COUNT + selectId, 0) + "/" + info.VideoTimesOrEXPCoin;
	}

	private void WatchVideo(GameObject button)
	{
		int id = selectId;
		AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06, 3, () => {
			CarInfo info = CarInfoManager.GetCarInfoById(id);
			int count = PlayerPrefs.GetInt(KEY_VIDEO_COUNT + id, 0) + 1;
			PlayerPrefs.SetInt(KEY_VIDEO_COUNT + id, count);
			if (count < info.VideoTimesOrEXPCoin)
			{
				Btn_VideoPanel(true);
				return;
			}
			info.UnlockCarImmediately(null);
			Btn_VideoPanel(false);
			((CarController)controller).BuyCarSuccess(null);
		});
	}

	/// <summary>
	/// The garage as it opens: the list with the player's car selected.
	/// </summary>
	public void Resume()
	{
		Type = PanelType.None;
		panelPaint.SetActive(false);
		panelUpgrade.SetActive(false);
		panelVideo.SetActive(false);
		unlockCarByLevel.SetActive(false);
		animationWidget[0].In();
		animationWidget[1].In();
		animationWidget[2].Out();
		animationWidget[3].In();
		CarInfo info = CarInfoManager.GetCurrentCarInfo();
		selectId = info.Id;
		UpdateAllCarInfo();
		UpdateCar(info);
		UpdateCarInfo(info);
		titleBar.UpdateData(null);
	}
}
