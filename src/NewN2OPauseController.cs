/*
 * Opens the N2O pause prefab and hands its resume callback to the view. The back action calls that
 * same callback, so it behaves like the resume button.
 */
using UnityEngine;

public class NewN2OPauseController : AbstractController
{
	private NewN2OPauseView pauseView;

	private void Awake()
	{
		// Awake runs during Instantiate in Create, so pauseView is already set when Create calls
		// Init.
		pauseView = GetComponent<NewN2OPauseView>();
		pauseView.parentController = this;
	}

	private void Start()
	{
		PushView(this);
		UMengConstant.Pause();
	}

	public override void Update()
	{
		base.Update();
	}

	private void Init(UIEventListener.VoidDelegate delResume)
	{
		pauseView.delResume = delResume;
	}

	public override void Back(GameObject button)
	{
		pauseView.delResume(null);
	}

	public static AbstractController Create(UIEventListener.VoidDelegate delResume)
	{
		GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("Prefab/View/ViewN2OPause"));
		gameObject.GetComponent<NewN2OPauseController>().Init(delResume);
		return gameObject.GetComponent<NewN2OPauseController>();
	}
}
