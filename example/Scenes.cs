// The scenes "MainMenu" and "Game", built in code with the objects the scripts look up, blank
// placeholder art, and the public fields an inspector would set. Objects whose scripts start first
// are made first.
using System;
using UnityEngine;

public static class Scenes
{
	// The rings of each level, in missionArray's order without the closing landing; a negative
	// value is a free-value ring.
	static readonly int[][] LevelRings = {
		new[] { 2 }, new[] { 1, 1 }, new[] { 2, 2 }, new[] { 1, 1, 1, 1 }, new[] { 2, 2, 2, 2 },
		new[] { -2, -2, -2, -2, -1, -1 }, new[] { -1, -2, -3 }, new[] { -2, -2, -3, -3, -1, -1 },
		new[] { -3, -3, -3, -3, -3 }, new[] { -3, -3, -2, -2, -1 }, new[] { -3, -3, -3, -3, -3, -3, -3 },
		new[] { -2, -2, -2, -1, -1, -1, -1 } };

	/// <summary>
	/// An unknown name prints a message and builds no objects.
	/// </summary>
	public static void Build(string name)
	{
		if (name == "MainMenu")
			MainMenu();
		else if (name == "Game")
			Game();
		else
			Console.WriteLine("[host] no scene named " + name);
	}

	/// <summary>
	/// The parent is set before the position, and position is in world space, so x, y and z are
	/// world coordinates whatever the parent: a child made at (-90, 2, 0) under a parent at (-90,
	/// 0, 0) gets a local offset of (0, 2, 0).
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The size goes into localScale, and trigger decides whether the box collider is solid or only
	/// reports overlaps.
	/// </summary>
	static GameObject Box(string name, GameObject parent, float x, float y, float z, Vector3 size, bool trigger, string tag = "Untagged")
	{
		GameObject g = Make(name, parent, x, y, z, tag);
		g.transform.localScale = size;
		g.AddComponent<BoxCollider>().isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// Buttons are 2 by 1 trigger boxes so that Host.Press's ray can hit them; the SpriteRenderer
	/// is there because DialogButton.Normal and Selected set its sprite.
	/// </summary>
	static GameObject Button(string name, GameObject parent, float x, float y, float z)
	{
		GameObject g = Box(name, parent, x, y, z, new Vector3(2, 1, 1), true);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<DialogButton>();
		return g;
	}

	static void Text(string name, GameObject parent, float x, float y, float z)
	{
		Make(name, parent, x, y, z).AddComponent<TextMesh>();
	}

	static void MainMenu()
	{
		// The menu camera stands 10 units behind the screens and is tagged MainCamera for
		// Camera.main. At 48 pixels a unit (480 pixels over ten units), PlayButton at (-90, 2, 0)
		// projects to screen point (400, 336).
		Make("MenuCamera", null, -90, 0, -10, "MainCamera").AddComponent<Camera>();
		// The clip is given a name so that a played click prints as "[sound] click on
		// ButtonSoundObject".
		Make("ButtonSoundObject", null, -90, 0, 5).AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
		GameObject menu = Make("MainMenuScreen", null, -90, 0, 0);
		Button("PlayButton", menu, -90, 2, 0);
		Button("MoreButton", menu, -90, 0, 0);
		Button("FeedbackButton", menu, -90, -2, 0);
		GameObject exitDialog = Make("bgexit", null, -90, 0, -1);
		GameObject yes = Button("ExitYesButton", exitDialog, -92, -4, -1);
		GameObject no = Button("ExitNoButton", exitDialog, -88, -4, -1);

		// The mode and level screens share the menu's spot and are switched off only at the end,
		// after their scripts and fields are set.
		GameObject modes = Make("ModeSelectionScreen", null, -90, 0, 0);
		GameObject career = Button("CareerModeButton", modes, -90, 2, 0);
		GameObject free = Button("FreeModeButton", modes, -90, 0, 0);
		GameObject modeBack = Button("ModeBackButton", modes, -90, -2, 0);

		// The strip's box lies in front of its levels, so a press drags it and a release picks the level.
		GameObject levels = Make("LevelSelectionScreen", null, -90, 0, 0);
		// The strip spans x from -150 to -50 and covers all twelve levels at x = -100 + 4i (Level1
		// at -100, Level12 at -56). The levels are its children, so moving the strip moves them,
		// and their "Level" tag sets them apart from it.
		GameObject strip = Box("LevelStrip", levels, -100, 0, 0, new Vector3(100, 4, 1), true);
		for (int i = 0; i < 12; i++)
			Box("Level" + (i + 1), strip, -100 + 4 * i, 0, 1, new Vector3(3, 3, 1), true, "Level");
		// Hover is found through Level1 by name, so it has to be made after the levels.
		Make("Hover", GameObject.Find("Level1"), -100, 0, 0.5f);
		GameObject limits = Make("LevelLimits", levels, -140, 0, 0);
		Make("LevelLength", limits, -140, 0, 0);
		GameObject lockedDialog = Make("LockedDialog", levels, -90, 0, -2);
		GameObject lockedOk = Button("LockedDialogOkButton", lockedDialog, -90, -1, -2);
		GameObject levelFly = Button("LevelFlyButton", levels, -86, -4, 0);
		GameObject levelBack = Button("LevelBackButton", levels, -94, -4, 0);
		// The LockedBg template sits under a Prefabs object that is switched off, so it never
		// shows in the menu itself.
		GameObject prefabs = Make("Prefabs", null, 0, 0, 0);
		GameObject lockedBg = Make("LockedBg", prefabs, 0, 0, 0);
		prefabs.SetActive(false);

		SceneSwitcher switcher = Make("SceneSwitcher", null, 0, 0, 0).AddComponent<SceneSwitcher>();
		switcher.MainMenuScreen = menu;
		switcher.ModeSelectionScreen = modes;
		switcher.LevelSelectionScreen = levels;
		menu.AddComponent<MainMenuScript>();
		exitbutton exit = menu.AddComponent<exitbutton>();
		// The sender passed by the event is ignored; each button calls the matching exitbutton
		// method.
		yes.GetComponent<DialogButton>().TouchDown_Click_Event += sender => exit.yes();
		no.GetComponent<DialogButton>().TouchDown_Click_Event += sender => exit.no();
		ModeSelection mode = modes.AddComponent<ModeSelection>();
		mode.CareerModeButton = career;
		mode.FreeModeButton = free;
		mode.BackButton = modeBack;
		LevelSelection selection = strip.AddComponent<LevelSelection>();
		// MenuCamera must already exist for this Find to fill selection.cam.
		selection.cam = GameObject.Find("MenuCamera").GetComponent<Camera>();
		selection.BackButton = levelBack;
		selection.FlyButton = levelFly;
		selection.Prefab_LockedBg = lockedBg;
		selection.LockedDialog = lockedDialog;
		selection.LockedDialogOkButton = lockedOk;
		// The screens are switched off last, after the Find calls on their children and all the
		// field setting above.
		modes.SetActive(false);
		levels.SetActive(false);
	}

	// A ring: a mesh frame above a trigger box, both tagged Hurdle; the ring itself carries the
	// value too, for the free-mode box that Sensor.ResetAdjustments adds.
	static void Ring(string name, GameObject parent, float x, float y, float z, int value)
	{
		// The ring object has no collider of its own: the frame three units up, at the top of the
		// 4-unit ring, is the solid part, and the gate box at the centre is the trigger to fly
		// through.
		GameObject ring = Make(name, parent, x, y, z, "Hurdle");
		ring.transform.localScale = new Vector3(4, 4, 1);
		GameObject frame = Make("Frame", ring, x, y + 3, z, "Hurdle");
		frame.transform.localScale = new Vector3(4, 1, 1);
		frame.AddComponent<MeshCollider>();
		GameObject gate = Box("Gate", ring, x, y, z, new Vector3(4, 4, 1), true, "Hurdle");
		foreach (GameObject g in new[] { ring, gate })
		{
			Hurdle hurdle = g.AddComponent<Hurdle>();
			// Hurdle's tag field gets the absolute value, and a negative value marks a free-value
			// ring: -3 gives tag 3 with isFreeValue true, and 2 gives tag 2 with false.
			hurdle.tag = Math.Abs(value);
			hurdle.isFreeValue = value < 0;
		}
	}

	static void Game()
	{
		// The HUD, far above the world, seen by the HUD camera.
		GameObject hud = Make("Hud Camera", null, 0, 1000, -10);
		// The HUD camera at (0, 1000, -10) sees x within about ±8.3 (800 pixels over 48 a unit)
		// and y from 995 to 1005, so every HUD button below is on screen. It is not tagged
		// MainCamera, so Camera.main stays the world camera.
		hud.AddComponent<Camera>();
		GameObject scroller = Make("ScrollerBg", null, 4, 997, 0);
		GameObject lever = Box("Lever", scroller, 4, 997, 0, new Vector3(1, 0.6f, 1), true, "Scroller");
		GameObject brake = Box("Brake", null, 6.5f, 997, 0, new Vector3(1.5f, 1, 1), true, "Brake");
		brake.AddComponent<SpriteRenderer>();
		Button("PauseButton", null, -7, 1004, 0);
		Button("CameraButton", null, -4.5f, 1004, 0);
		Button("FlyButton", null, 0, 998, 0);
		Make("JoyStick", null, -6, 997, 0);
		Make("transparent", null, 0, 1000, 1);
		Text("Text_Time", Make("TimeBox", null, 0, 1004.5f, 0), 0, 1004.5f, 0);
		Text("MissionStatsDisplayMessage", null, 9.3f, 1002, 0);
		GameObject pause = Make("GamePauseDialog", null, 0, 1000, -1);
		Button("Pause_MenuButton", pause, -3, 1000, -1);
		Button("Pause_ResumeButton", pause, 0, 1000, -1);
		Button("Pause_RestartButton", pause, 3, 1000, -1);
		GameObject over = Make("GameCompleteDialog", null, 0, 1000, -1);
		Button("Over_MenuButton", over, -3, 999, -1);
		Button("Over_RestartButton", over, 0, 999, -1);
		Button("Over_NextButton", over, 3, 999, -1);
		foreach (string text in new[] { "Over_Text_Total_Earning", "Over_Text_Coins", "Over_Text_Time", "Text_Caption" })
			Text(text, over, 0, 1002, -1);
		GameObject rating = Make("RatingDialog", null, 0, 1000, -2);
		Button("button_likeit", rating, -2, 1001, -2);
		Button("button_notnow", rating, 2, 1001, -2);
		// planeId is a child of RadarCamera, which gets its RadarController further down through a
		// Find on that name.
		Make("planeId", Make("RadarCamera", null, 0, 50, 0), 0, 50, 0);

		// The world.
		Make("Camera", null, 0, 3, -40, "MainCamera").AddComponent<Camera>();
		// InsideCamera starts disabled; the world's MainCamera and CrashCamera share the same
		// place behind the plane's start.
		Make("InsideCamera", null, 0, 1, -25).AddComponent<Camera>().enabled = false;
		Make("CrashCamera", null, 0, 3, -40).AddComponent<Camera>();
		Make("Timer", null, 0, 0, 0).AddComponent<Timer>();
		// Only the two runways are solid; water and the obstacle are triggers. The runway spans z
		// from -30 to 30, so the plane, which starts at z = -25, sits at its near end.
		Box("Runway", null, 0, -0.5f, 0, new Vector3(10, 1, 60), false, "Runway");
		Box("ShipRunway", null, 0, 2.5f, 150, new Vector3(8, 1, 20), false, "ShipRunway");
		Box("water", null, 60, -0.5f, 0, new Vector3(60, 1, 100), true, "water");
		Box("Obstacle", null, -30, 5, 0, new Vector3(4, 10, 4), true);
		// Both arrays hold one entry per LevelRings row, twelve in all; path i stands at z = -25 +
		// i on the runway.
		Transform[] paths = new Transform[12];
		Transform[] levels = new Transform[12];
		for (int i = 0; i < 12; i++)
		{
			paths[i] = Make("Path" + (i + 1), null, 0, 0.6f, -25 + i).transform;
			GameObject level = Make("LevelRoot" + (i + 1), null, 0, 0, 0);
			GameObject hurdles = Make("Hurdles", level, 0, 0, 0);
			Make("Objective", level, 0, 0, 0).AddComponent<TextMesh>().text = "Level " + (i + 1);
			for (int k = 0; k < LevelRings[i].Length; k++)
				Ring("Ring" + (k + 1), hurdles, 0, 5, 40 + 12 * k, LevelRings[i][k]);
			level.SetActive(false);
			levels[i] = level.transform;
		}
		for (int k = 0; k < 3; k++)
			Ring("FreeRing" + (k + 1), null, -60, 5, 40 + 12 * k, -(k + 1));

		// Civilians: picked up at one parking on the water, dropped at the other.
		GameObject pickArea = Make("PickArea", null, 50, 0, 0);
		GameObject dropArea = Make("DropArea", null, 80, 0, 0);
		GameObject civilianRings = Make("CivilianRings", null, 0, 0, 0);
		// The pick side lies at x = 50 and the drop side at x = 80, with one free-value ring of 3
		// between them at x = 65.
		Ring("CivilianRing1", civilianRings, 65, 5, 0, -3);
		GameObject pickPosition = Make("PickCivilianPosition", null, 50, 0.6f, 8);
		Make("PickupCivilianPosition", null, 50, 0.5f, 20);
		Make("lookat", null, 50, 0.6f, 30);
		GameObject dropStart = Make("DropCivilianStartPosition", null, 80, 0.6f, 8);
		Make("lookatdrop", null, 80, 0.6f, 30);
		GameObject dropCivilians = Make("DropCivilians", null, 80, 0.6f, 8);
		GameObject father = Make("PickCivilian_Father", null, 50, 0.5f, 20);
		father.AddComponent<Animation>();
		// The father starts at PickupCivilianPosition's spot, and PickCivilianPosition is his
		// destination.
		father.AddComponent<PickCivilians>().destination = pickPosition;
		GameObject dropParking = Box("DropPassengerParking", null, 80, 0.6f, 0, new Vector3(4, 1, 4), true, "DropParking");
		GameObject pickParking = Box("PickPassengerParking", null, 50, 0.6f, 0, new Vector3(4, 1, 4), true, "Parking");
		foreach (GameObject parking in new[] { dropParking, pickParking })
		{
			ParkingRayCast script = parking.AddComponent<ParkingRayCast>();
			script.droppingPassenger = dropCivilians;
			script.DropCiviliansStartPosition = dropStart;
			script.DroppingParkingArea = dropArea;
			script.PickParkingArea = pickArea;
			script.hurdles = civilianRings;
			// Both parkings get the same fields except itself, which is PickArea for the pick
			// parking and DropArea for the drop parking.
			script.itself = parking == pickParking ? pickArea : dropArea;
		}
		GameObject prefabs = Make("Prefabs", null, 0, 0, 0);
		GameObject explosion = Make("Explosion", prefabs, 0, 0, 0);
		prefabs.SetActive(false);

		// The plane: children 1 to 4 are its visible parts.
		GameObject plane = Make("Aircraft", null, 0, 0.6f, -25, "Aircraft");
		plane.AddComponent<Aircraft>();
		plane.AddComponent<Rigidbody>().drag = 0.055f;
		// The order of these Make calls sets the plane's child indexes: Dynamics comes first, so a
		// child added before Propellers shifts the visible parts.
		GameObject dynamics = Make("Dynamics", plane, 0, 0.6f, -25);
		Make("Fuselage", plane, 0, 0.6f, -25);
		Make("Wings", plane, 0, 0.6f, -25);
		Make("FloatParts", Make("Floats", plane, 0, 0.6f, -25), 0, 0.6f, -25);
		Make("Propellers", plane, 0, 0.6f, -25);
		GameObject wheels = Make("Wheels", plane, 0, 0.1f, -25);
		GameObject wheelLeft = Make("WheelLeft", wheels, -1, 0.1f, -25);
		GameObject wheelRight = Make("WheelRight", wheels, 1, 0.1f, -25);
		// parts keeps partNames' order: the first two get Engine and the other four
		// ControlSurface, and the handler fields below take them by the same indexes.
		GameObject[] parts = new GameObject[6];
		string[] partNames = { "LEngine", "REngine", "FrontWing", "FrontWing2", "BackWing", "BackWing2" };
		for (int i = 0; i < 6; i++)
		{
			parts[i] = Make(partNames[i], dynamics, 0, 0.6f, -25);
			if (i < 2)
				parts[i].AddComponent<Engine>();
			else
				parts[i].AddComponent<ControlSurface>();
		}
		Make("WheelFront", plane, 0, 0.1f, -23).AddComponent<SteerableNosewheel>();
		// Sensor is a unit box 2.5 units ahead of the plane's centre, pad a flat box low under it,
		// AircraftModel the 2 by 4 body whose tag Host's steer command looks up, and MultiSensor a
		// longer 6-unit box.
		GameObject sensor = Box("Sensor", plane, 0, 0.6f, -22.5f, new Vector3(1, 1, 1), true);
		GameObject pad = Box("pad", plane, 0, 0.1f, -25, new Vector3(2, 0.4f, 2), true, "pad");
		GameObject model = Box("AircraftModel", plane, 0, 0.6f, -25, new Vector3(2, 0.4f, 4), true, "AircraftModel");
		GameObject multiSensor = Box("MultiSensor", plane, 0, 0.6f, -24, new Vector3(2, 1, 6), true);
		GameObject splash = Make("WaterSplash", plane, 0, 0, -25);
		wheelLeft.AddComponent<WheelBrake>();
		wheelRight.AddComponent<WheelBrake>();

		// Scripts and the fields an inspector sets.
		lever.AddComponent<ScrollerDragScript>();
		HudCameraScript hudScript = hud.AddComponent<HudCameraScript>();
		hudScript.breakButton = brake;
		hudScript.PlaneModel = model;
		hudScript.wheelColliderBackLeft = wheelLeft;
		hudScript.wheelColliderBackRight = wheelRight;
		hudScript.cameraObject = hud;
		GameObject.Find("RadarCamera").AddComponent<RadarController>();
		pad.AddComponent<waterParticle>().waterParticles = splash;
		sensor.AddComponent<Sensor>();
		AirCraftHandler handler = model.AddComponent<AirCraftHandler>();
		handler.LEngine = parts[0];
		handler.REngine = parts[1];
		handler.FrontWing = parts[2];
		handler.FrontWing2 = parts[3];
		handler.BackWing = parts[4];
		handler.BackWing2 = parts[5];
		handler.paths = paths;
		handler.levelsArray = levels;
		// The clip is given a name so that its plays print as "ringpass".
		handler.RingpassAudioClip = new AudioClip { name = "ringpass" };
		model.AddComponent<PlaneCollisionDetection>().prefab_detonator = explosion;
		multiSensor.AddComponent<MultiSensor>();
	}
}
