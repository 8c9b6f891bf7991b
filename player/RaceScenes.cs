using System;
using UnityEngine;

/// <summary>
/// The race scene and the race prefabs: a flat oval track built in code as a loop of waypoint
/// sections with nitro pickups and road-side walls, the race camera with its flyover paths, the
/// race screen with its buttons wired as NGUI button messages, placeholder car models with the
/// parts the car code looks up, the car effects, the tutorial and the pause screens.
/// </summary>
public static class RaceScenes
{
	/// <summary>
	/// The oval: two straights joined by two half circles; a waypoint about every SectionLength.
	/// </summary>
	public const float Straight = 300f, Radius = 80f, SectionLength = 25f, RoadWidth = 12f;

	/// <summary>
	/// The road-side walls' layer (the car code's), thickness and height.
	/// </summary>
	public const int LayerRoadSide = 21;
	const float WallThickness = 2f, WallHeight = 1.5f;

	/// <summary>
	/// Lap distances of the nitro pickups.
	/// </summary>
	public static readonly float[] NitroPoints = { 150f, 420f, 700f, 980f };

	const string Effect = "Prefab/Race/Effect/";

	public static void Register()
	{
		EngineHost.RegisterScene(RaceGhostManager.SCENE_NAME_RACE, Race);
		EngineHost.RegisterResource(RaceResource.CAR_MODEL, Car);
		EngineHost.RegisterResource("Prefab/Race/_RaceTutorial", Tutorial);
		EngineHost.RegisterResource("Prefab/View/NewViewPause", Pause);
		EngineHost.RegisterResource("Prefab/View/ViewN2OPause", N2OPause);
		EngineHost.RegisterResource(Effect + "CrashEmitter", CrashEmitterPrefab);
		EngineHost.RegisterResource(Effect + "Skidmarks", SkidmarksPrefab);
		EngineHost.RegisterResource(Effect + "NitroParticle", NitroParticle);
		EngineHost.RegisterResource(Effect + "TireParticle", () => Inactive(new GameObject("TireParticle")));
		EngineHost.RegisterResource(Effect + "EatNitro", () => new GameObject("EatNitro"));
		EngineHost.RegisterResource(Effect + "RacerCard", RacerCard);
	}

	static void Race()
	{
		CarCamera carCamera = CameraRig();
		RaceUI_NGUI ui = RaceScreen(MenuScenes.PanelRoot());
		GameObject track = new GameObject("Track");
		RaceManager mgr = new GameObject("RaceManager").AddComponent<RaceManager>();
		mgr.raceUI = ui;
		mgr.carCamera = carCamera;
		mgr.sound = Binder.Add<SoundController>(new GameObject("RaceSound"));
		mgr.raceway = Track(track);
		Walls(mgr.raceway);
		mgr.npm = Pickups(track);
		mgr.crashEmitter = (GameObject)Resources.Load(Effect + "CrashEmitter");
		mgr.hSkidMarks = (GameObject)Resources.Load(Effect + "Skidmarks");
		mgr.nitroParticle = (GameObject)Resources.Load(Effect + "NitroParticle");
		mgr.tireParticle = (GameObject)Resources.Load(Effect + "TireParticle");
		mgr.particleEatNitro = (GameObject)Resources.Load(Effect + "EatNitro");
		mgr.racerCard = (GameObject)Resources.Load(Effect + "RacerCard");
		Binder.Bind(mgr, ("meshPositions", RaceConfig.AI_COUNT + 1));
	}

	/// <summary>
	/// The camera rig: the race camera, its flyovers (countdown: two moves around the player's car;
	/// finish: over the track ahead, then beside the car) and image effects. Both stay off until
	/// the race manager sets them up.
	/// </summary>
	static CarCamera CameraRig()
	{
		GameObject rig = new GameObject("CarCamera");
		GameObject cam = Binder.Child(rig.transform, "Main Camera");
		cam.tag = "MainCamera";
		Camera camera = cam.AddComponent<Camera>();
		CarObserver observer = rig.AddComponent<CarObserver>();
		observer.mainCamera = camera;
		observer.countdownPaths = new[]
		{
			new CarObserverCountDown { duration = 1.5f, positionFrom = new Vector3(-8f, 3f, 10f), positionTo = new Vector3(8f, 3f, 10f) },
			new CarObserverCountDown { duration = 1.5f, positionFrom = new Vector3(4f, 2f, -6f), positionTo = new Vector3(0f, 2f, -6f) },
		};
		observer.finishedPaths = new[]
		{
			new CarObserverDynamic { viewStep = 0, duration = 3f, worldSpace = true },
			new CarObserverDynamic { viewStep = 1, duration = 3f, lookAtPosition = new Vector3(0f, 0.5f, 0f), positionFrom = new Vector3(-4f, 1.5f, 6f), positionTo = new Vector3(-4f, 1.5f, -6f) },
		};
		observer.enabled = false;
		CarCamera carCamera = rig.AddComponent<CarCamera>();
		carCamera.mainCamera = camera;
		carCamera.carObserver = observer;
		carCamera.thirdViewPoint = new CarCamera.ViewPoint { position = new Vector3(0f, 1f, 0f), distance = 6f, height = 2f, velocityDamping = 5f };
		carCamera.ownerViewPoint = new CarCamera.ViewPoint { position = new Vector3(0f, 1f, 0.4f), distance = 0.1f, height = 0.1f, velocityDamping = 20f };
		Binder.Bind(carCamera);
		carCamera.enabled = false;
		return carCamera;
	}

	/// <summary>
	/// The race screen: the speed, time, lap and standing labels in the racing window; the turn,
	/// brake and nitro buttons on the control panel; the pause, camera and input buttons; the
	/// tutorial's skip button and panel.
	/// </summary>
	static RaceUI_NGUI RaceScreen(GameObject panel)
	{
		GameObject screen = Binder.Child(panel.transform, "RaceUI");
		RaceUI_NGUI ui = Binder.Add<RaceUI_NGUI>(screen, ("labelTimes", 3), ("countNum", 4));
		ui.panelRoot = panel.transform;
		foreach (Component c in new Component[] { ui.labelSpeed, ui.labelLap, ui.labelPosition, ui.map, ui.labelTimes[0], ui.labelTimes[1], ui.labelTimes[2] })
			c.transform.parent = ui.racingWindow.transform;
		foreach (Component c in new Component[] { ui.btnTurnLeft, ui.btnTurnRight, ui.btnBrakeLeft, ui.btnBrakeRight, ui.itemNitro })
			c.transform.parent = ui.panelControl.transform;
		ui.btn_N20Fire_1.transform.parent = ui.panelControl.transform;
		ui.btn_N20Fire_2.transform.parent = ui.panelControl.transform;
		Hold(ui.btnTurnLeft.gameObject, screen, "btn_TurnLeftPress", "btn_TurnLeftUp");
		Hold(ui.btnTurnRight.gameObject, screen, "btn_TurnRightPress", "btn_TurnRightUp");
		Hold(ui.btnBrakeLeft.gameObject, screen, "btn_BrakeLeftPress", "btn_BrakeLeftUp");
		Hold(ui.btnBrakeRight.gameObject, screen, "btn_BrakeRightPress", "btn_BrakeRightUp");
		Click(ui.btnPause.gameObject, screen, "PauseRace");
		Click(ui.btnCamera.gameObject, screen, "SwitchCameraView");
		Click(ui.btnSwitchInput.gameObject, screen, "SwitchInputImp");
		Click(ui.btnExit.gameObject, screen, "ExitRace");
		Click(ui.itemNitro.gameObject, screen, "NitroFire");
		foreach (GameObject fire in new[] { ui.btn_N20Fire_1, ui.btn_N20Fire_2 })
		{
			Click(fire, screen, "DriftNitroFire");
			Binder.Child(fire.transform, "Icon").AddComponent<UISprite>();
		}
		Click(ui.gameButton.btnSkip, screen, "Btn_SkipButton");
		Click(Binder.Child(ui.skipTutorialPanel.transform, "btnSkipYes"), screen, "Btn_SkipTutorialYes");
		Click(Binder.Child(ui.skipTutorialPanel.transform, "btnSkipNo"), screen, "Btn_SkipTutorialNo");
		string[] counts = { "3", "2", "1", "GO" };
		for (int i = 0; i < counts.Length; i++)
		{
			Inactive(ui.countNum[i]).transform.parent = ui.countTimePanel.transform;
			Binder.Child(ui.countNum[i].transform, "Text").AddComponent<UILabel>().text = counts[i];
		}
		Binder.Child(ui.winFont.transform, "Text").AddComponent<UILabel>().text = "WIN";
		Binder.Child(ui.LoseFont.transform, "Text").AddComponent<UILabel>().text = "LOSE";
		ui.labelTip.gameObject.SetActive(false);
		foreach (GameObject go in new[] { ui.panelControl, ui.countTimePanel, ui.winFont, ui.LoseFont, ui.skipTutorialPanel, ui.outNotice,
			ui.noticeGravityInput, ui.noticeTurnLeft, ui.noticeTurnRight, ui.gameButton.btnSkip, ui.panelOut.gameObject,
			ui.label10sCountDown.gameObject, ui.resumeCountdown.gameObject, ui.scrFlash.gameObject, ui.scrNitro.gameObject })
			go.SetActive(false);
		return ui;
	}

	/// <summary>
	/// The oval's middle line at distance u from the start of its first straight, and the heading.
	/// </summary>
	static Vector3 Oval(float u, out Vector3 dir)
	{
		float turn = Mathf.PI * Radius;
		if (u < Straight)
		{
			dir = Vector3.forward;
			return new Vector3(0f, 0f, u - Straight * 0.5f);
		}
		if (u < Straight + turn)
		{
			float a = (u - Straight) / Radius;
			dir = new Vector3(-Mathf.Sin(a), 0f, Mathf.Cos(a));
			return new Vector3(-Radius + Radius * Mathf.Cos(a), 0f, Straight * 0.5f + Radius * Mathf.Sin(a));
		}
		if (u < 2f * Straight + turn)
		{
			dir = Vector3.back;
			return new Vector3(-2f * Radius, 0f, Straight * 0.5f - (u - Straight - turn));
		}
		float b = (u - 2f * Straight - turn) / Radius;
		dir = new Vector3(Mathf.Sin(b), 0f, -Mathf.Cos(b));
		return new Vector3(-Radius - Radius * Mathf.Cos(b), 0f, -Straight * 0.5f - Radius * Mathf.Sin(b));
	}

	static float OvalLength
	{
		get { return 2f * Straight + 2f * Mathf.PI * Radius; }
	}

	/// <summary>
	/// The middle line at lap distance s (the start line is halfway along the first straight).
	/// </summary>
	static Vector3 LapPoint(float s, out Vector3 dir)
	{
		return Oval(Mathf.Repeat(s + Straight * 0.5f, OvalLength), out dir);
	}

	/// <summary>
	/// The waypoints; each StartPoint stands on the road's right edge facing along the road.
	/// </summary>
	static WMRaceWay Track(GameObject track)
	{
		WMRaceWay way = track.AddComponent<WMRaceWay>();
		way.RoadWidth = RoadWidth;
		int n = Mathf.RoundToInt(OvalLength / SectionLength);
		way.sections = new WMSection[n];
		for (int k = 0; k < n; k++)
		{
			Vector3 dir;
			Vector3 centre = LapPoint(k * OvalLength / n, out dir);
			GameObject go = Binder.Child(track.transform, "Section" + k);
			WMSection section = go.AddComponent<WMSection>();
			section.StartPoint = Binder.Child(go.transform, "StartPoint").transform;
			section.StartPoint.position = centre + new Vector3(dir.z, 0f, -dir.x) * RoadWidth * 0.5f;
			section.StartPoint.rotation = Quaternion.LookRotation(dir);
			way.sections[k] = section;
		}
		return way;
	}

	/// <summary>
	/// Solid walls along both edges of the road, one box a waypoint section each side, set out
	/// from the sections' StartPoints on the right edge.
	/// </summary>
	static void Walls(WMRaceWay way)
	{
		WMSection[] sections = way.sections;
		for (int k = 0; k < sections.Length; k++)
			foreach (float side in new[] { -1f, 1f })
			{
				float offset = side < 0f ? -(RoadWidth + WallThickness * 0.5f) : WallThickness * 0.5f;
				Transform a = sections[k].StartPoint, b = sections[(k + 1) % sections.Length].StartPoint;
				Vector3 from = a.position + a.right * offset, to = b.position + b.right * offset;
				GameObject go = Binder.Child(way.transform, (side < 0f ? "WallL" : "WallR") + k);
				go.layer = LayerRoadSide;
				go.transform.position = (from + to) * 0.5f + Vector3.up * WallHeight * 0.5f;
				go.transform.rotation = Quaternion.LookRotation(to - from);
				go.AddComponent<BoxCollider>().size = new Vector3(WallThickness, WallHeight, (to - from).magnitude + WallThickness);
			}
	}

	/// <summary>
	/// Nitro pickups: trigger boxes on layer 12 in the middle of the road.
	/// </summary>
	static NitroPointManager Pickups(GameObject track)
	{
		NitroPointManager npm = track.AddComponent<NitroPointManager>();
		npm.points = new GameObject[NitroPoints.Length];
		for (int i = 0; i < NitroPoints.Length; i++)
		{
			Vector3 dir;
			GameObject go = Binder.Child(track.transform, "Nitro" + i);
			go.layer = NitroPointManager.LAYER_NITRO;
			go.transform.position = LapPoint(NitroPoints[i], out dir) + Vector3.up * 0.5f;
			go.AddComponent<BoxCollider>().isTrigger = true;
			npm.points[i] = go;
		}
		return npm;
	}

	/// <summary>
	/// A placeholder car: the model (first child) holds the Body with rear lights and exhausts,
	/// the four wheels (scaled to a 0.35 radius, touching the ground), the shadow and the body's
	/// box collider (two levels below the car, as the crash code turns the car it hits).
	/// </summary>
	static UnityEngine.Object Car()
	{
		GameObject car = new GameObject("Car");
		car.layer = RaceManager.LAYER_CAR;
		GameObject model = Part(car, "Model", Vector3.zero, 1f);
		GameObject body = Part(model, "Body", new Vector3(0f, 0.6f, 0f), 1f);
		body.AddComponent<MeshRenderer>();
		Part(body, "LightR1", new Vector3(-0.6f, 0.1f, -2f), 1f);
		Part(body, "LightR2", new Vector3(0.6f, 0.1f, -2f), 1f);
		Part(body, "Nitro1", new Vector3(-0.4f, -0.2f, -2.1f), 1f);
		Part(body, "Nitro2", new Vector3(0.4f, -0.2f, -2.1f), 1f);
		foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" })
		{
			Vector3 at = new Vector3(wheel.EndsWith("L") ? -0.8f : 0.8f, 0.35f, wheel[5] == 'F' ? 1.3f : -1.3f);
			Part(model, wheel, at, 0.7f).AddComponent<MeshRenderer>();
		}
		Part(model, "Shadow", Vector3.zero, 1f);
		GameObject collider = Part(model, "Collider", Vector3.zero, 1f);
		collider.layer = RaceManager.LAYER_CAR;
		BoxCollider box = collider.AddComponent<BoxCollider>();
		box.center = new Vector3(0f, 0.7f, 0f);
		box.size = new Vector3(1.8f, 1f, 4.2f);
		return car;
	}

	static GameObject Part(GameObject parent, string name, Vector3 position, float scale)
	{
		GameObject go = Binder.Child(parent.transform, name);
		go.transform.localPosition = position;
		go.transform.localScale = Vector3.one * scale;
		return go;
	}

	static UnityEngine.Object CrashEmitterPrefab()
	{
		GameObject root = new GameObject("CrashEmitter");
		Binder.Child(root.transform, "Light").AddComponent<Light>();
		Binder.Child(root.transform, "Sparks").AddComponent<ParticleEmitter>();
		Binder.Child(root.transform, "Smoke").AddComponent<ParticleEmitter>();
		return root;
	}

	static UnityEngine.Object SkidmarksPrefab()
	{
		GameObject root = new GameObject("Skidmarks");
		root.AddComponent<Skidmarks>();
		Binder.Child(root.transform, "SkidSmoke").AddComponent<ParticleEmitter>();
		return root;
	}

	/// <summary>
	/// The exhaust flame (off until a nitro fires): its first child holds NitroFire.
	/// </summary>
	static UnityEngine.Object NitroParticle()
	{
		GameObject root = new GameObject("NitroParticle");
		GameObject fire = Binder.Child(root.transform, "Fire");
		fire.AddComponent<MeshRenderer>();
		NitroFire nitro = fire.AddComponent<NitroFire>();
		nitro.fire2 = Binder.Child(fire.transform, "Fire2");
		nitro.fire2.AddComponent<MeshRenderer>();
		nitro.flashFire = Binder.Child(fire.transform, "Flash").AddComponent<FlashFire>();
		nitro.flashFire.gameObject.AddComponent<MeshRenderer>();
		return Inactive(root);
	}

	static UnityEngine.Object RacerCard()
	{
		GameObject root = new GameObject("RacerCard");
		root.AddComponent<MeshFilter>();
		Binder.Child(root.transform, "Name").AddComponent<UILabel>();
		return root;
	}

	/// <summary>
	/// The tutorial's lessons in order (the race screen counts on lessons 2 turn, 4 and 6 drift);
	/// a tap on a message box or on the screen cover goes on.
	/// </summary>
	static UnityEngine.Object Tutorial()
	{
		GameObject root = new GameObject("_RaceTutorial");
		TutorialController tc = root.AddComponent<TutorialController>();
		ViewPickNitro pick = View<ViewPickNitro>(root);
		pick.stepDistances = new[] { 300f, 400f };
		tc.views = new AbstractTutorialView[]
		{
			View<ViewTalk>(root), View<ViewUseNitro>(root), View<ViewTouchTurn>(root), pick, Drift(root, 1),
			View<ViewTurnAdvance1>(root), Drift(root, 0), View<ViewTurnAdvance2>(root), View<ViewPickNitroAdvance>(root),
		};
		tc.msgBoxes = new GameObject[2];
		tc.msgLabels = new UILabel[2];
		for (int i = 0; i < 2; i++)
		{
			tc.msgBoxes[i] = Inactive(Binder.Child(root.transform, "MsgBox" + i));
			tc.msgLabels[i] = Binder.Child(tc.msgBoxes[i].transform, "Text").AddComponent<UILabel>();
			Click(tc.msgBoxes[i], root, "OnTap");
		}
		tc.screenCollider = Inactive(Binder.Child(root.transform, "ScreenCover")).AddComponent<UISprite>();
		Click(tc.screenCollider.gameObject, root, "OnTap");
		return root;
	}

	static T View<T>(GameObject root) where T : AbstractTutorialView
	{
		T view = Binder.Add<T>(Binder.Child(root.transform, typeof(T).Name));
		view.gameObject.SetActive(false);
		return view;
	}

	/// <summary>
	/// A drift lesson (side 0 left, 1 right); its arrays are indexed by the lesson's place.
	/// </summary>
	static ViewTouchDrift Drift(GameObject root, int side)
	{
		ViewTouchDrift view = View<ViewTouchDrift>(root);
		view.name += side == 0 ? "Left" : "Right";
		view.stepDistances = new[] { 0f, 100f, 200f, 300f, 450f, 550f, 650f, 750f, 850f };
		view.leftOrRight = new int[view.stepDistances.Length];
		for (int i = 0; i < view.leftOrRight.Length; i++) view.leftOrRight[i] = side;
		return view;
	}

	static UnityEngine.Object Pause()
	{
		GameObject root = new GameObject("NewViewPause");
		Binder.Add<NewPauseView>(root);
		root.AddComponent<NewPauseController>();
		return root;
	}

	static UnityEngine.Object N2OPause()
	{
		GameObject root = new GameObject("ViewN2OPause");
		NewN2OPauseController controller = root.AddComponent<NewN2OPauseController>();
		NewN2OPauseView view = root.AddComponent<NewN2OPauseView>();
		view.parentController = controller;
		Binder.Bind(view, ("n2oWidget", 3));
		return root;
	}

	static void Click(GameObject button, GameObject target, string function)
	{
		Message(button, target, function, UIButtonMessage.Trigger.OnClick);
	}

	/// <summary>
	/// A hold button: one message when pressed, another when released.
	/// </summary>
	static void Hold(GameObject button, GameObject target, string press, string release)
	{
		Message(button, target, press, UIButtonMessage.Trigger.OnPress);
		Message(button, target, release, UIButtonMessage.Trigger.OnRelease);
	}

	static void Message(GameObject button, GameObject target, string function, UIButtonMessage.Trigger trigger)
	{
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		message.trigger = trigger;
	}

	static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}
}
