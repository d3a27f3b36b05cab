// Stand-in for the Unity scenes (engine assets, not written as files): builds each scene's objects by
// build index, with the names, tags, children and inspector values that the scripts read.
// Cameras are orthographic, 10 world units from the bottom of the screen to its top; the GUI
// objects stand 10 units in front of their camera, at the point of the 800x480 design screen that
// each one names.
using UnityEngine;

public static class Scenes
{
	public static void Build(int index)
	{
		if (index == 0) MainMenu();
		if (index == 1) LevelSelection();
		if (index >= 4 && index <= 23) Level(index - 4);
	}

	static GameObject Make(string name, Vector3 position, Vector3 scale, GameObject parent = null, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		// The parent goes first because this stub's parent setter keeps the local position, unlike
		// Unity, which keeps the world position; either way the position set next is a world
		// point.
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.position = position;
		o.transform.localScale = scale;
		return o;
	}
	static GameObject Box(string name, Vector3 position, Vector3 scale, GameObject parent = null, string tag = "Untagged", bool trigger = false)
	{
		GameObject o = Make(name, position, scale, parent, tag);
		o.AddComponent<BoxCollider>().isTrigger = trigger;
		return o;
	}
	static SpriteRenderer Picture(GameObject o, string picture, float width, float height)
	{
		SpriteRenderer r = o.AddComponent<SpriteRenderer>();
		r.sprite = new Sprite(picture, width, height);
		return r;
	}
	static Camera MakeCamera(string name, Vector3 position, string tag = "Untagged")
	{
		return Make(name, position, Vector3.one, null, tag).AddComponent<Camera>();
	}
	// A point of the 800x480 design screen, in pixels from the bottom left, 10 units in front of the
	// camera: a scene holds its objects there whatever the live screen's size.
	static Vector3 At(Camera camera, float x, float y) { return camera.transform.position + new Vector3((x - 400) / 48f, (y - 240) / 48f, 10); }
	// A size in pixels of the 480 high screen, in world units.
	static Vector3 Px(float width, float height) { return new Vector3(width / 48f, height / 48f, 1); }
	static AudioClip Sound(string name) { return (AudioClip)Resources.Load("Sounds/" + name, typeof(AudioClip)); }
	static Texture2D Texture(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }

	static void MainMenu()
	{
		Camera main = MakeCamera("Main Camera", new Vector3(0, 0, -10), "MainCamera");
		Camera gui = MakeCamera("GUI Camera", new Vector3(100, 0, -10));
		Make("Mybutton", Vector3.zero, Vector3.one).AddComponent<Mybutton>();
		// The main camera's ray meets the background wherever the settings and music buttons are not.
		GameObject background = Box("Background", new Vector3(0, 0, 10), new Vector3(40, 30, 1));
		background.AddComponent<MultiResGameObject>();

		MainMenuSceneScript menu = main.gameObject.AddComponent<MainMenuSceneScript>();
		menu.sound_touch = Sound("click");
		menu.Menubackground = new AudioClip { name = "Menubackground" };
		menu.GuiCamera = gui;
		menu.settings = Box("Settings", At(main, 740, 420), Px(64, 64));
		Picture(menu.settings, "settings", 64, 64);
		menu.OffImage = new Sprite("music off", 64, 64);
		menu.OnImage = new Sprite("music on", 64, 64);
		menu.MusicButton = Box("MusicButton", At(main, 740, 340), Px(64, 64));
		menu.MusicButton.AddComponent<SpriteRenderer>().sprite = menu.OffImage;
		menu.drivingstyle = Make("DrivingStyle", At(main, 400, 240) - Vector3.forward, Vector3.one);
		Picture(menu.drivingstyle, "driving style", 400, 240);
		menu.steering = Box("Steering", At(main, 300, 300) - Vector3.forward * 2, Px(120, 120), menu.drivingstyle);
		Picture(menu.steering, "steering", 120, 120);
		menu.tilt = Box("Tilt", At(main, 500, 300) - Vector3.forward * 2, Px(120, 120), menu.drivingstyle);
		Picture(menu.tilt, "tilt", 120, 120);
		menu.drivingstyle.SetActive(false);

		menu.PlayButton = Box("PlayButton", At(gui, 400, 190), Px(200, 80));
		Picture(menu.PlayButton, "play", 200, 80);
		foreach (string name in new[] { "FeedbackButton", "MoreButton" })
		{
			GameObject o = Make(name, At(gui, name == "MoreButton" ? 540 : 260, 70), Vector3.one);
			Button button = o.AddComponent<Button>();
			button.GuiCamera = gui;
			button.texture1 = Picture(o, name, 96, 96).sprite;
			button.texture2 = new Sprite(name + " pressed", 96, 96);
		}

		// The menu's moving pieces, with no collider.
		MakeCamera("Background Camera", new Vector3(-100, 0, -10)).gameObject.AddComponent<MainMenuCameraController>();
		GameObject car = Make("Menu Car", new Vector3(-100, -2, 0), Vector3.one);
		car.AddComponent<CarRotation>();
		Make("Car Shadow", new Vector3(-100, -2, 0), Vector3.one, car).AddComponent<ResetPosition>().UpperValue = 0.1f;
		Picture(Make("Logo", At(main, 400, 420), Vector3.one), "logo", 300, 80).gameObject.AddComponent<MultiresolutionObject>();
		Picture(Make("Title", At(main, 400, 340), Vector3.one), "title", 300, 40).gameObject.AddComponent<Mainmenutext>();
		Picture(Make("Wheel", At(main, 80, 80), Vector3.one), "wheel", 96, 96).gameObject.AddComponent<move>();
		Picture(Make("Arrow", At(gui, 400, 130), Vector3.one), "arrow", 40, 40).gameObject.AddComponent<Arrowanimation>();
		Picture(Make("Play Arrow", At(gui, 290, 190), Vector3.one), "arrow", 40, 40).gameObject.AddComponent<itweenArrow>();
		Picture(Make("Banner", new Vector3(-300, 3, 0), Vector3.one), "banner", 300, 60).gameObject.AddComponent<itweenScripts>();
	}

	static void LevelSelection()
	{
		Camera main = MakeCamera("Main Camera", new Vector3(0, 0, -10), "MainCamera");
		main.gameObject.AddComponent<AudioSource>();
		LevelSelectionSceneScript script = main.gameObject.AddComponent<LevelSelectionSceneScript>();
		script.sound_touch = Sound("click");
		GameObject background = Make("Background", new Vector3(0.5f, 0.5f, 0), Vector3.one, null, "bg1");
		background.AddComponent<GUITexture>();
		background.AddComponent<CarSelectionSceneMultiresolution>();

		script.LevelPictures = new GameObject[20];
		script.Locks = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			GameObject picture = Box("Level" + (i + 1), At(main, 112 + 144 * (i % 5), 384 - 96 * (i / 5)), Px(120, 80));
			Picture(picture, "level " + (i + 1), 120, 80);
			script.LevelPictures[i] = picture;
			script.Locks[i] = Make("Lock" + (i + 1), picture.transform.position - Vector3.forward, Vector3.one, picture);
			Picture(script.Locks[i], "lock", 40, 40);
			script.Locks[i].SetActive(false);
		}
		// The panel waits below the screen, where its OK button slides it back.
		script.levelLockedDialogue = Make("LevelLockedDialogue", new Vector3(0, -19.01344f, -1), Vector3.one);
		Picture(script.levelLockedDialogue, "level locked", 400, 260);
		Picture(Box("OK", new Vector3(0, -20.5f, -2), Px(120, 60), script.levelLockedDialogue), "ok", 120, 60).gameObject.SetActive(false);
		script.levelLockedDialogue.SetActive(false);
		script.Backbutton = Box("Back", At(main, 60, 440), Px(80, 50));
		Picture(script.Backbutton, "back", 80, 50);
		script.loading = Make("Loading", At(main, 400, 240) - Vector3.forward * 3, Vector3.one);
		Picture(script.loading, "loading", 800, 480);
		script.loading.SetActive(false);
	}

	static GameObject Wheel(string name, GameObject car, float x, float z, wheelGrounded.Wheels which)
	{
		GameObject wheel = Make(name, car.transform.TransformPoint(new Vector3(x, -0.6f, z)), Vector3.one, car);
		wheel.AddComponent<WheelCollider>().radius = 0.4f;
		if (which == wheelGrounded.Wheels.FrontLeftWheel || which == wheelGrounded.Wheels.FrontRightWheel)
			Make(name + " disk", wheel.transform.position, Vector3.one, wheel);
		Make(name + " tyre", wheel.transform.position, Vector3.one, wheel);
		Susupension suspension = wheel.AddComponent<Susupension>();
		suspension.radius = 0.4f;
		suspension.suspension = 0.2f;
		suspension.WheelMesh = wheel.transform.GetChild(wheel.transform.childCount - 1);
		// Only the player's truck tells whether its wheels touch the ground.
		if (car.name == "Truck1") wheel.AddComponent<wheelGrounded>().Setwheel = which;
		return wheel;
	}

	// The car's four wheels, front left, front right, back left, back right; each one's tyre is its mesh.
	static GameObject Car(string name, Vector3 position, string tag, out Transform[] wheels, out Transform[] tyres)
	{
		GameObject car = Make(name, position, Vector3.one, null, tag);
		car.AddComponent<Rigidbody>().mass = 20;
		car.AddComponent<AudioSource>();
		Box(name + " Body", position, new Vector3(2, 1, 4), car);
		Wheel("FL", car, -0.9f, 1.4f, wheelGrounded.Wheels.FrontLeftWheel);
		Wheel("FR", car, 0.9f, 1.4f, wheelGrounded.Wheels.FrontRightWheel);
		Wheel("BL", car, -0.9f, -1.4f, wheelGrounded.Wheels.BackLeftWheel);
		Wheel("BR", car, 0.9f, -1.4f, wheelGrounded.Wheels.BackRightWheel);
		wheels = new Transform[4];
		tyres = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			wheels[i] = car.transform.GetChild(i + 1);
			tyres[i] = wheels[i].GetComponent<Susupension>().WheelMesh;
		}
		return car;
	}

	// Trigger boxes at the corners of a square; only the first is active, as the route scripts keep it.
	static Transform[] Route(string name, float x, float z, float side)
	{
		Transform[] points = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			points[i] = Box(name + (i + 1), new Vector3(x + (i == 1 || i == 2 ? side : 0), 1, z + (i >= 2 ? side : 0)), new Vector3(12, 4, 12), null, "Untagged", true).transform;
			points[i].gameObject.SetActive(i == 0);
		}
		return points;
	}

	// Each level's checkpoints, as many as its counter's total.
	static readonly int[] checkpointCounts = { 3, 4, 4, 4, 3, 3, 3, 3, 4, 5, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6 };

	static void Level(int level)
	{
		Box("Terrain", new Vector3(0, -0.5f, 0), new Vector3(2000, 1, 2000), null, "Terrain");
		Camera gui = MakeCamera("GUI Camera", new Vector3(0, 1000, -10));
		Camera main = MakeCamera("Main Camera", new Vector3(0, 5, -10), "MainCamera");
		Make("Mybutton", Vector3.zero, Vector3.one).AddComponent<Mybutton>();
		GamePlayScript play = main.gameObject.AddComponent<GamePlayScript>();
		main.gameObject.AddComponent<SmoothFollow>();
		CameraButton cameraButton = main.gameObject.AddComponent<CameraButton>();

		// The GUI camera's buttons and counters.
		play.hcamera = cameraButton.hcamera = gui;
		cameraButton.Camerabutton = Box("Camerabutton", At(gui, 40, 440), Px(50, 50));
		GameObject resetButton = Box("ResetButton", At(gui, 100, 440), Px(50, 50));
		GameObject horn = Box("Horn", At(gui, 540, 60), Px(60, 60));
		GameObject pedals = Make("Pedals", At(gui, 680, 80), new Vector3(0.25f, 0.25f, 0.25f));
		Picture(Box("Gas", At(gui, 730, 80), Px(48, 48) * 4, pedals), "gas", 48, 96);
		Picture(Box("Break", At(gui, 620, 60), Px(48, 48) * 4, pedals), "break", 90, 90);
		GameObject gear = Make("gear", At(gui, 720, 220), Vector3.one);
		Picture(Make("Gear_Base", At(gui, 720, 220) + Vector3.forward, Vector3.one, gear), "gear base", 40, 80);
		GameObject lever = Box("Gearlevel", At(gui, 720, 220), Px(40, 72), gear);
		lever.AddComponent<Animation>();
		GameObject label = Make("Label", new Vector3(-1, 0.6f, 0), Vector3.one);
		label.AddComponent<GUITexture>();
		play.Got = Make("Got", At(gui, 380, 440), Vector3.one).AddComponent<TextMesh>();
		play.Total = Make("Total", At(gui, 410, 440), Vector3.one).AddComponent<TextMesh>();
		play.loading = Make("Loading", At(gui, 560, 240) - Vector3.forward * 3, Vector3.one);
		Picture(play.loading, "loading", 800, 480);
		play.loading.SetActive(false);

		// The game-over panel: children 0 to 2 are Main menu, Next and Restart, then cash and time.
		play.GameOverDialogue = Make("GameOverDialogue", At(gui, 400, 240) - Vector3.forward, new Vector3(2, 2, 1));
		Picture(play.GameOverDialogue, "game over", 400, 260);
		play.Mainmenu = Box("Mainmenu", Vector3.zero, new Vector3(0.8f, 0.4f, 1), play.GameOverDialogue);
		play.Next = Box("Next", Vector3.zero, new Vector3(0.8f, 0.4f, 1), play.GameOverDialogue);
		play.Restart = Box("Restart", Vector3.zero, new Vector3(0.8f, 0.4f, 1), play.GameOverDialogue);
		play.Mainmenu.transform.localPosition = new Vector3(-1.1f, -0.5950193f, -0.01385f);
		play.Next.transform.localPosition = new Vector3(1.1f, -0.5950193f, -0.01385f);
		play.Restart.transform.localPosition = new Vector3(0, -0.5950193f, -0.01385f);
		play.Cashshow = Make("Cashshow", Vector3.zero, Vector3.one, play.GameOverDialogue);
		play.Timeshow = Make("Timeshow", Vector3.zero, Vector3.one, play.GameOverDialogue);
		play.Cashshow.transform.localPosition = new Vector3(0.3f, 0.1f, -0.01f);
		play.Timeshow.transform.localPosition = new Vector3(0.3f, 0.3f, -0.01f);
		foreach (Transform child in play.GameOverDialogue.transform.children)
		{
			if (child.gameObject.collider == null) child.gameObject.AddComponent<TextMesh>();
			child.gameObject.SetActive(false);
		}
		play.GameOverDialogue.SetActive(false);
		play.leaderBoard = Box("LeaderBoard", At(gui, 400, 110) - Vector3.forward * 2, Px(60, 40));
		play.leaderBoard.SetActive(false);
		play.timeup = new Sprite("time up", 400, 260);
		play.crashed = new Sprite("crashed", 400, 260);
		play.Completed = new Sprite("completed", 400, 260);

		// The player's car and the cars that the level turns off.
		GameObject truck = Car("Truck1", new Vector3(0, 1, 0), "Hummer", out Transform[] wheels, out Transform[] tyres);
		GameObject ambulance = Car("Ambulance", new Vector3(-10, 1, 0), "Hummer", out _, out _);
		CarController controller = truck.AddComponent<CarController>();
		controller.wheels = wheels;
		controller.tyre = tyres;
		controller.hcamera = gui;
		controller.hornButton = horn;
		controller.hornSound = new AudioClip { name = "horn" };
		controller.crashsound = Sound("crash");
		controller.frdisks = new[] { controller.wheels[0].GetChild(0), controller.wheels[1].GetChild(0) };
		truck.AddComponent<Rotation>();
		FuelCalculator fuel = truck.AddComponent<FuelCalculator>();
		fuel.Wc = controller.wheels[2].gameObject.GetComponent<WheelCollider>();
		fuel.Fullfuel = Texture("fuel full", 64, 64);
		fuel.LessThanfull = Texture("fuel less than full", 64, 64);
		fuel.Half = Texture("fuel half", 64, 64);
		fuel.LessThanHalf = Texture("fuel less than half", 64, 64);
		fuel.FuelEnd = Texture("fuel end", 64, 64);
		fuel.FuelBackGround = Texture("fuel background", 64, 64);
		fuel.FuelGun = Texture("fuel gun", 24, 24);
		fuel.FuelIdicator = Texture("fuel warning", 160, 40);
		fuel.FullfuelValue = 5;
		fuel.LessThanfullValue = 10;
		fuel.Halfvalue = 15;
		fuel.LessThanHalfValue = 20;
		fuel.FuelEndvalue = 25;
		fuel.FuelInLiters = 30;
		Parking parking = truck.AddComponent<Parking>();
		parking.DetectionBar = Make("ParkingBar", At(gui, 400, 300), new Vector3(0.5f, 0.3f, 1));
		Picture(parking.DetectionBar, "parking bar", 200, 20);
		parking.temp = Make("ParkingMarker", At(gui, 300, 320), Vector3.one);
		Picture(parking.temp, "parking marker", 20, 20);
		mycheckpoint checkpoints = truck.AddComponent<mycheckpoint>();
		checkpoints.chckpnt = new Transform[checkpointCounts[level]];
		for (int i = 0; i < checkpoints.chckpnt.Length; i++)
		{
			checkpoints.chckpnt[i] = Box("CheckPoint" + (i + 1), new Vector3(0, 2, 20 + 20 * i), new Vector3(10, 4, 1), null, "CheckPoints", true).transform;
			checkpoints.chckpnt[i].gameObject.SetActive(i == 0);
		}
		ResetCAr reset = truck.AddComponent<ResetCAr>();
		reset.Hcamera = gui;
		reset.ResetButton = resetButton;
		GameObject pivot = Make("CameraPivot", truck.transform.position, Vector3.one, truck);
		CarCmaeraRotation spin = pivot.AddComponent<CarCmaeraRotation>();
		spin.InsideCamera = cameraButton.insidecamera = Make("Inside Camera", truck.transform.position + Vector3.up * 0.5f, Vector3.one, pivot).AddComponent<Camera>();
		spin.InsideCamera.gameObject.SetActive(false);

		// Goals and obstacles around the start.
		GameObject can = Make("FuelCan", new Vector3(8, 1, 10), Vector3.one);
		Box("Fuel", can.transform.position, new Vector3(1, 2, 1), can, "FUEL", true);
		Box("Obstacle", new Vector3(-8, 1, 30), new Vector3(2, 2, 2), null, "Collider");
		Box("Parking", new Vector3(15, 0.05f, 0), new Vector3(4, 0.1f, 6));
		pathNavigation navigation = Make("PathNavigation", Vector3.zero, Vector3.one).AddComponent<pathNavigation>();
		navigation.truck = truck;
		navigation.Ambulance = ambulance;
		Picture(Make("Path", new Vector3(-10, 0.01f, 20), Vector3.one, null, "paths"), "path", 100, 400);
		Picture(Make("Hurdle", new Vector3(5, 0.5f, 50), Vector3.one, null, "hurdle"), "hurdle", 100, 50);

		// Traffic, each on its own route far from the start.
		AutoCarController auto = Car("TrafficCar", new Vector3(-100, 1, -100), "Untagged", out wheels, out tyres).AddComponent<AutoCarController>();
		auto.enginePower = 10;
		auto.wheels = wheels;
		auto.tyre = tyres;
		auto.target = Route("TrafficPoint", -100, -60, 40);
		GameObject cart = Box("Cart", new Vector3(450, 1, 450), new Vector3(2, 2, 3));
		cart.AddComponent<Rigidbody>();
		cart.AddComponent<Animation>();
		cartScript cartDrive = cart.AddComponent<cartScript>();
		cartDrive.Tyres = new[] { Make("Cart Tyre", cart.transform.position, Vector3.one, cart).transform };
		cartDrive.target = Route("CartPoint", 450, 500, 300);
		GameObject horse = Box("Horse", new Vector3(-500, 1, 450), new Vector3(1, 2, 2));
		horse.AddComponent<Rigidbody>();
		horse.AddComponent<horseDrive>();
		horse.AddComponent<waypoints>().target = Route("HorsePoint", -500, 500, 200);
	}
}
