using System.Collections;
using UnityEngine;

/// <summary>
/// The common scene's controller: shows the menu screen SceneConstant asks for, and keeps the
/// showroom (the 3D car behind the main menu and the garage). In the loading scene it runs the
/// loading screen and then loads Constant.SceneName2Load.
/// </summary>
public class CommonController : MonoBehaviour
{
	public static CommonController instance;

	/// <summary>
	/// The screens' prefabs by screen number; the garage (4) is made by CarController.
	/// </summary>
	public static readonly string[] VIEW_PATHS = {
		Constant.RES_VIEW_LEVEL,
		"Prefab/View/ViewMain",
		Constant.RES_VIEW_EXAM,
		Constant.RES_VIEW_AWARD_RANK,
	};

	public CarShowWidget carShowWidget;

	public GameObject panelRoot;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		LoadingView loading = FindObjectOfType<LoadingView>();
		if (loading != null)
		{
			StartCoroutine(Load(loading));
			return;
		}
		AudioUtil.PlayBackgroundMusic();
		ShowView(SceneConstant.commonView);
	}

	public void ShowView(int index)
	{
		if (index == SceneConstant.VIEW_GARAGE)
		{
			CarController.Create(this);
			return;
		}
		if (Resources.Load(VIEW_PATHS[index]) == null)
		{
			Debug.Log("No screen " + VIEW_PATHS[index] + "; back to the main menu");
			index = SceneConstant.VIEW_MAIN;
			SceneConstant.isAwardRank = false;
		}
		ComponentConstant.CreateUnder(VIEW_PATHS[index], panelRoot);
		// The main menu shows the showroom itself (PanMainView.UpdateCarInfo).
		if (index != SceneConstant.VIEW_MAIN)
		{
			carShowWidget.Disabled();
		}
	}

	/// <summary>
	/// Shows the showroom with the player's current car.
	/// </summary>
	public void EnableView()
	{
		carShowWidget.Enabled();
		carShowWidget.ShowCar(CarInfoManager.GetCurrentCarInfo());
	}

	private IEnumerator Load(LoadingView loading)
	{
		for (int progress = 0; progress < 100; progress += 25)
		{
			loading.RefreshProgress(progress);
			yield return new WaitForSeconds(0.2f);
		}
		bool loaded = false;
		loading.RefreshProgress((GameObject go) => {
			if (!loaded)
			{
				loaded = true;
				Application.LoadLevel(Constant.SceneName2Load);
			}
		});
	}
}
