using UnityEngine;
using System;

/// <summary>
/// Title bar showing coin and experience totals, keeping at most one popup (settings, shop or
/// avatar) open at a time.
/// </summary>
public class NewTitleBarInfoWidget : AbstractWidget
{
	private const string FORMAT_MEDAL = "[ffcc00]{0:D2}[-] / {1:D2}";

	public enum popupType{
		none = 0,
		setting,
		shop,
		icon,
	};

	// 所属的controller
	private AbstractController parentController;
	private CommonController commonController;

	public LabelButtonWidget btnSetting;
	public LabelButtonWidget btnBack;

	public LabelButtonWidget btnCoin;
	public LabelButtonWidget btnExpCoin;
	public LabelButtonWidget btnCloseN2OShop;

	public LabelButtonWidget btnArchivement;

	public LabelButtonWidget btnUserInfo;

	public DrawerAnimationWidget panelAvatar;
	public DrawerAvatar drawerAvatar;

	public UILabel labelArchivementHint;
	
	public GameObject parentPanel;
	public UIEventListener.VoidDelegate delBackToLastView;

	public LabelButtonWidget btnSingleLine;	// 再赛一场(再挑战)
	public LabelButtonWidget btnDoubleLine;	// 返回(上)	重赛(下)
	public UILabel labelBtnTop;
	public UILabel labelBtnBottom;
	public GameObject panelClassSelect;
	public LabelButtonWidget btnS;
	public LabelButtonWidget btnA;
	public LabelButtonWidget btnB;
	public LabelButtonWidget btnC;
	
	public UILabel labelCoinCancel;	//金币货币购买取消
	public UILabel labelN2oCancel;	//氮气货币购买取消
	public AudioClip soundMenu;

	public UISprite _icon;	// icon 统一修改 icon时使用
	public UILabel _name;

	public GameObject popupObject;	// 当前打开的窗口, 避免重复创建呢
	private popupType type;

	/// <summary>
	/// Value 5 marks the level-info screen; opening settings or the coin shop from there hides the
	/// level info first.
	/// </summary>
	public int faceId;	//  来自哪个界面 gameScene 5

	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		// UI相关
		InitCoin();
		InitEXPCoin();
		if (btnSetting != null)
		{
			btnSetting.SetDelegate(ShowSetting);
		}
		
		if (btnUserInfo != null) {
			btnUserInfo.SetDelegate(ShowAvatar);
			// drawerAvatar is used without a null check, so it must be set whenever btnUserInfo
			// is.
			drawerAvatar.btnClose.SetDelegate(HideAvatar);
		}

		// The achievement button and the single-line button's parent start hidden; SetState* and
		// SetChangeClass decide what shows later.
		btnArchivement.gameObject.SetActive (false);
		btnSingleLine.transform.parent.gameObject.SetActive (false);
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		// update user info
		if (_icon != null) {
			// Sprite names follow "Avatar_<index>", e.g. index 3 gives "Avatar_3", so the atlas
			// needs a sprite for every index in use.
			_icon.spriteName = "Avatar_" + GameSettings.AvatarIndex;
		}

		if (_name != null){
			_name.text = GameSettings.HeroName;
		}
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	override public void Start()
	{
		base.Start ();
		ParticleConstant.ShowEffectItemLight(btnCoin.gameObject, btnCoin.imgFG.GetComponent<UIWidget>());
		ParticleConstant.ShowEffectItemLight(btnExpCoin.gameObject, btnExpCoin.imgFG.GetComponent<UIWidget>());
	}

	/// <summary>
	/// 初始化经验值
	/// </summary>
	private void InitEXPCoin(){
		btnExpCoin.SetLabel(GameSettings.CountEXPCoin.ToString());
	}

	/// <summary>
	/// Inits the coin.
	/// </summary>
	private void InitCoin()
	{
		btnCoin.SetDelegate(ShowCoinStore);

		btnCoin.SetLabel(GameSettings.CountCoin.ToString());
		labelCoinCancel.text = i18n.GetString(4);
	}


	/// <summary>
	/// 打开设置面板
	/// </summary>
	/// <param name="button">Button.</param>
	private void ShowSetting (GameObject button)
	{
        AudioManager.instance.PlayButtonOnClick();

		if (HideOtherByType (popupType.setting)) {
			if (faceId == 5) {
				LevelInfoController.instance.HideLevelInfo();
			}
			// parentController comes from Init or SetNeededController and is null before either
			// runs, so the title bar must be initialised before the settings button is usable.
			popupObject = NewSettingController.Create (BackToMainView, parentController.gameObject.transform);
			type = popupType.setting;
		}
	}

	/// <summary>
	/// 打开金币商店
	/// </summary>
	/// <param name="button">Button.</param>
	private void ShowCoinStore(GameObject button)
	{
		if (faceId == 5) {
			LevelInfoController.instance.HideLevelInfo();
		}
		ShowCoinStoreByType (StoreCoinManager.showType.coin);
	}

	public void ShowBagStore(GameObject button)
	{
		ShowCoinStoreByType(StoreCoinManager.showType.giftBag);
	}

	/// <summary>
	/// 显示按种类显示金币商店
	/// </summary>
	/// <param name="_ty">Ty.</param>
	private void ShowCoinStoreByType(StoreCoinManager.showType _ty)
	{
        AudioManager.instance.PlayButtonOnClick();

		if (HideOtherByType (popupType.shop)) {
			popupObject = StoreCoinManager.CreateShop (parentPanel, _ty, faceId);
			type = popupType.shop;
		}
	}

	/// <summary>
	/// 隐藏其他  只打开一个窗口 有则返回flase
	/// </summary>
	/// <returns><c>true</c>, if other by type was possibled, <c>false</c> otherwise.</returns>
	/// <param name="ty">Ty.</param>
	public bool HideOtherByType(popupType ty)
	{
		// Asking again for the popup that is already open returns false, so a second tap creates
		// no duplicate.
		if (popupObject != null && type == ty)
			return false;
		
		if (popupObject != null) {
			Destroy (popupObject);
			popupObject = null;
		}

		// The avatar drawer is no popupObject, so it gets closed separately when another popup
		// takes its place.
		if (type == popupType.icon) {
			HideAvatar (null);
		}

		// Settings and shop swap the home image and user button for the back button; avatar or
		// none bring them back.
		if (ty != popupType.icon && ty != popupType.none)
			ShowBtnBack ();
		else
			HideBtnBack ();
		
		return true;
	}



	/// <summary>
	/// Backs to main view: the settings closed themselves, so the bar shows its main state again.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void BackToMainView(GameObject obj)
	{
		popupObject = null;
		type = popupType.none;
		HideBtnBack();
	}

	/// <summary>
	/// 更新数据
	/// </summary>
	/// <param name="obj">Object.</param>
	public void UpdateData(GameObject obj)
	{
		btnExpCoin.SetLabel(GameSettings.CountEXPCoin.ToString());
		btnCoin.SetLabel(GameSettings.CountCoin.ToString());
	}

	/// <summary>
	/// UI 按钮回退
	/// </summary>
	/// <param name="button">Button.</param>
	private void GoBack(GameObject button)
	{
		// Popping the view is put off by 0.1 seconds, giving the click sound and button feedback
		// time before the view goes.
		base.Invoke("GoBackInvoke", 0.1f);
	}
	
	/// <summary>
	/// Goes the back invoke.
	/// </summary>
	protected void GoBackInvoke()
	{
		// 回退通用
		parentController.PopView();
	}

	/// <summary>
	/// Btn_s the back.
	/// </summary>
	/// <returns><c>true</c>, if back was btned, <c>false</c> otherwise.</returns>
	public bool Btn_Back ()
	{
		// Closes only a popupObject, and the bar takes its main state again; returns true when it
		// consumed the back press so callers can skip popping the view.
		if (popupObject != null) {
			Destroy(popupObject);
			popupObject = null;
			type = popupType.none;
			HideBtnBack();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Shows the avatar.
	/// </summary>
	/// <param name="btn">Button.</param>
	private void ShowAvatar(GameObject btn) {
        AudioManager.instance.PlayButtonOnClick();

		if (HideOtherByType (popupType.icon)) {
			UMengConstant.CheckFirstPersonalView();
			panelAvatar.In();
			type = popupType.icon;
			// The user button is rebound so a second tap closes the drawer instead of reopening
			// it.
			btnUserInfo.SetDelegate(HideAvatar);
		}
	}

	/// <summary>
	/// Hides the avatar.
	/// </summary>
	/// <param name="btn">Button.</param>
	private void HideAvatar(GameObject btn) {
        AudioManager.instance.PlayButtonOnClick();

		panelAvatar.Out();
		// Resets the type without touching popupObject, so a popup left open keeps running with
		// type none.
		type = popupType.none;
		btnUserInfo.SetDelegate(ShowAvatar);
	}



	/// <summary>
	/// 打开返回按钮
	/// </summary>
	public void ShowBtnBack(){
		btnBack.gameObject.SetActive (true);
		if (transform.FindChild ("ImgHome")) {
			transform.FindChild ("ImgHome").gameObject.SetActive (false);
		}

		if (btnUserInfo != null) {
			btnUserInfo.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// 关闭返回按钮
	/// </summary>
	public void HideBtnBack(){
		btnBack.gameObject.SetActive (false);
		if (transform.FindChild ("ImgHome")) {
			transform.FindChild ("ImgHome").gameObject.SetActive (true);
		}

		if (btnUserInfo != null) {
			btnUserInfo.gameObject.SetActive (true);
		}
	}




	/// <summary>
	/// 出屏
	/// </summary>
	public override void OutView()
	{
		// Out and In move by the same 100 units up and down; they must be called in pairs or the
		// bar drifts.
		transform.localPosition += new Vector3 (0, 100, 0);
	}

	/// <summary>
	/// 入屏
	/// </summary>
	public override void InView()
	{
		Debug.Log ("InView");
		transform.localPosition -= new Vector3 (0, 100, 0);
	}

	/// <summary>
	/// on back  custom defined
	/// </summary>
	/// <param name="obj">Object.</param>
	public void OnBack(GameObject obj)
	{
		InView ();

		if (delBackToLastView != null)
			delBackToLastView (null);
		
		// Refreshes every title bar in the scene, not only this one.
		UpdateDataAfterGetReward ();
	}

	/// <summary>
	/// Sets the needed controller.
	/// </summary>
	/// <param name="abstractController">Abstract controller.</param>
	/// <param name="commonController">Common controller.</param>
	public void SetNeededController (AbstractController abstractController, CommonController commonController)
	{
		parentController = abstractController;
		this.commonController = commonController;
	}

	/// <summary>
	/// 初始化入口
	/// </summary>
	/// <param name="abstractController">Abstract controller.</param>
	/// <param name="commonController">Common controller.</param>
	public void Init(AbstractController abstractController, CommonController commonController)
	{
		SetNeededController (abstractController, commonController);
	}

	/// <summary>
	/// Sets the state single line.
	/// </summary>
	/// <param name="label">Label.</param>
	/// <param name="delClick">Del click.</param>
	public void SetStateSingleLine (string label, UIEventListener.VoidDelegate delClick)
	{
		btnSingleLine.gameObject.SetActive (true);
		btnSingleLine.SetLabel (label);
		btnSingleLine.SetDelegate (delClick);

		if (btnDoubleLine != null) {
			btnDoubleLine.gameObject.SetActive (false);
		}
		if (panelClassSelect != null) {
			panelClassSelect.SetActive (false);
		}
	}

	/// <summary>
	/// Sets the state double line.
	/// </summary>
	/// <param name="labelTop">Label top.</param>
	/// <param name="labelBottom">Label bottom.</param>
	/// <param name="delClick">Del click.</param>
	public void SetStateDoubleLine (string labelTop, string labelBottom, UIEventListener.VoidDelegate delClick)
	{
		btnDoubleLine.gameObject.SetActive (true);
		btnDoubleLine.SetDelegate (delClick);
		labelBtnTop.text = labelTop;
		labelBtnBottom.text = labelBottom;
		if (btnSingleLine != null) {
			btnSingleLine.gameObject.SetActive (false);
		}
		if (panelClassSelect != null) {
			panelClassSelect.SetActive (false);
		}
	}

	/// <summary>
	/// Sets the state change class.
	/// </summary>
	/// <returns>The change class.</returns>
	/// <param name="delC">Del c.</param>
	/// <param name="delB">Del b.</param>
	/// <param name="delA">Del a.</param>
	/// <param name="delS">Del s.</param>
	public UIEventListener.VoidDelegate SetChangeClass (UIEventListener.VoidDelegate delC, UIEventListener.VoidDelegate delB, UIEventListener.VoidDelegate delA, UIEventListener.VoidDelegate delS)
	{
		panelClassSelect.SetActive (true);
		btnS.SetDelegate (delS);
		btnA.SetDelegate (delA);
		btnB.SetDelegate (delB);
		btnC.SetDelegate (delC);
		if (btnSingleLine != null) {
			btnSingleLine.gameObject.SetActive (false);
		}
		if (btnDoubleLine != null) {
			btnDoubleLine.gameObject.SetActive (false);
		}
		// Returns a handler that does nothing; callers may call it safely.
		return OnUiUpdate;
	}

	/// <summary>
	/// Raises the user interface update event.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void OnUiUpdate (GameObject obj)
	{
	}

	// panelRoot  对应的 panel 
	// controller 对应的 traget
	public static void Create (GameObject panelRoot, AbstractController controller, CommonController commonController)
	{
		// Placed at y 300 under panelRoot, unscaled and unturned: the panel's own scale and rotation
		// already apply to it.
		GameObject sampleObj = (GameObject) Instantiate (Resources.Load ("Prefab/Component/TitleBarInfo"));
		
		sampleObj.transform.parent = panelRoot.transform;
		sampleObj.transform.localPosition = new Vector3 (0, 300, 0);
		sampleObj.transform.localScale = Vector3.one;
		sampleObj.transform.localEulerAngles = Vector3.zero;

		sampleObj.GetComponent<NewTitleBarInfoWidget>().Init(controller, commonController);
	}

	/// <summary>
	/// 更新金币数据
	/// </summary>
	public static void UpdateDataAfterGetReward()
	{
		// Only objects tagged TitleBarInfo are refreshed, so the prefab must keep that tag.
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("TitleBarInfo");
		
		if (objs != null && objs.Length > 0) {
			foreach (GameObject _obj in objs) {
				if (_obj.GetComponent<NewTitleBarInfoWidget>() != null) {
					_obj.GetComponent<NewTitleBarInfoWidget>().UpdateData(null);
				}
			}
		}
	}
}
