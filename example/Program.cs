// The host's part, played in Unity's place on the stand-in engine: builds each scene's objects in
// code (engine scenes are not written), registers the prefabs as blank placeholders, runs the
// player loop, delivers the player's input and prints what the player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs one scene from the command line; the exit code is 2 for a bad or missing scene name, else
/// 0.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 0 || !Scenes.Names.Contains(args[0]))
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- SCENE [INPUT...]\nscenes: " + string.Join(", ", Scenes.Names));
			return 2;
		}
		// Load has already run Awake, Start and a first frame, so the inputs below reach scripts
		// that are set up.
		GameObject listener = Scenes.Load(args[0]);
		// Inputs apply in order, each followed by its own frame or frames, so one input's effects
		// are in place for the next.
		foreach (string input in args.Skip(1)) Scenes.Send(listener, input);
		PlayerLoop.Frame();
		PlayerPrefs.Save();
		Scenes.Report();
		return 0;
	}
}

public static class Scenes
{
	/// <summary>Each scene's build index and builder; a builder returns the object holding the scene's listener.</summary>
	static readonly Dictionary<string, KeyValuePair<int, Func<GameObject>>> scenes = new Dictionary<string, KeyValuePair<int, Func<GameObject>>>
	{
		{ "home", Scene(0, Home) }, { "profile", Scene(1, Profile) }, { "environment", Scene(2, Environment) },
		{ "levels", Scene(3, Levels) }, { "outergarage", Scene(4, OuterGarage) }, { "innergarage", Scene(5, InnerGarage) },
		{ "race", Scene(6, Race) }, { "leaderboard", Scene(9, LeaderBoard) }, { "mycars", Scene(10, MyCars) },
	};

	static KeyValuePair<int, Func<GameObject>> Scene(int level, Func<GameObject> build) { return new KeyValuePair<int, Func<GameObject>>(level, build); }

	public static IEnumerable<string> Names { get { return scenes.Keys; } }

	/// <summary>Builds the scene on the saved PlayerPrefs and runs Awake, Start and one frame.</summary>
	public static GameObject Load(string scene)
	{
		// Clears the last scene's objects, prefabs, coroutines, tilt and time, so only what the
		// builder makes is present.
		PlayerLoop.Reset();
		// Set before the builder runs, so scripts reading Application.loadedLevel in Awake or
		// Start see this scene's index.
		Application.loadedLevel = scenes[scene].Key;
		GameObject listener = scenes[scene].Value();
		// Awake then Start for every script on an active object, repeated while new scripts
		// appear, then Update and LateUpdate.
		PlayerLoop.Frame();
		return listener;
	}

	/// <summary>One input, then a frame: METHOD, OBJECT.METHOD, either with =ARG, or key=, tilt=, press=, release=, move=OBJECT:METRES, hit=, wait=SECONDS.</summary>
	public static void Send(GameObject listener, string input)
	{
		// The value is everything after the first '=', so 'a=b=c' gives word 'a' and value 'b=c';
		// with no '=' the value is null.
		int eq = input.IndexOf('=');
		string word = eq < 0 ? input : input.Substring(0, eq), value = eq < 0 ? null : input.Substring(eq + 1);
		switch (word)
		{
			// The key reads as released only in the frame that ends this Send, as Frame clears
			// released keys at its end.
			case "key": Input.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), value)); break;
			// Only the x axis is set; the tilt holds across frames until another tilt or the next
			// Load puts it back to zero.
			case "tilt": Input.acceleration = new Vector3(Number(value), 0, 0); break;
			// press=OBJ sends OnPress(true) and release=OBJ sends OnPress(false) to every script
			// on that object, as a touch on a button would.
			case "press": case "release": Find(value).SendMessage("OnPress", word == "press"); break;
			// Adds METRES to z: move=aicar:50 takes aicar from z 0 to z 50; its children's
			// positions are left as they were.
			case "move": Find(value.Split(':')[0]).transform.position += new Vector3(0, 0, Number(value.Split(':')[1])); break;
			case "hit":
				// The bike is found by the Car tag among active objects, so a bike must have been
				// spawned into the scene first.
				GameObject bike = GameObject.FindWithTag("Car"), other = Find(value);
				// Each side gets OnTriggerEnter with the other's collider, as a trigger contact
				// reports to both; a side without a Collider is passed null.
				bike.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
				other.SendMessage("OnTriggerEnter", bike.GetComponent<Collider>());
				break;
			// Returns without the usual extra frame; e.g. wait=1 at the 0.02 s frame and timeScale
			// 1 runs about 50 frames.
			case "wait": PlayerLoop.Run(Number(value)); return;
			default:
				// With no dot the listener from Load receives; 'a.b.c' splits at the first dot
				// into object 'a' and method 'b.c'.
				int dot = word.IndexOf('.');
				GameObject receiver = dot < 0 ? listener : Find(word.Substring(0, dot));
				string method = word.Substring(dot + 1);
				// SendMessage reaches every script on the receiver that has the method; if none
				// has it, a no-receiver line is printed.
				if (value == null) receiver.SendMessage(method);
				else receiver.SendMessage(method, Argument(receiver, method, value));
				break;
		}
		PlayerLoop.Frame();
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>An active object by name, else by tag.</summary>
	static GameObject Find(string name)
	{
		// A name match wins over a tag match; both searches skip objects not active in the
		// hierarchy.
		GameObject go = GameObject.Find(name) ?? GameObject.FindWithTag(name);
		if (go == null) throw new ArgumentException("no active object named or tagged " + name);
		return go;
	}

	/// <summary>The text given as the type that the receiving method takes.</summary>
	static object Argument(GameObject receiver, string method, string text)
	{
		// The first script with a one-parameter method of that name decides the type; later
		// scripts are not asked.
		foreach (MonoBehaviour b in receiver.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != 1) continue;
			Type t = m.GetParameters()[0].ParameterType;
			// Enums parse by member name, e.g. 'Escape' for KeyCode; other types go through
			// Convert, so '3' for an int parameter becomes 3.
			return t.IsEnum ? Enum.Parse(t, text) : Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
		}
		// With no one-parameter method found, the text goes as a string, and SendMessage may still
		// call a parameterless method of that name.
		return text;
	}

	/// <summary>The loaded level, then each object, hidden ones marked and their children left out, with what its components show.</summary>
	public static void Report()
	{
		// Application.LoadLevel only records its index, so after a script calls it the level shown
		// can differ from the scene that was built.
		Console.WriteLine("level " + Application.loadedLevel + ", timeScale " + Time.timeScale);
		// Root objects only, as each child is printed under its parent; prefabs held by Resources
		// are not in the list.
		foreach (GameObject go in PlayerLoop.Objects.Where(g => g.transform.parent == null)) Report(go.transform, "");
		// FindObjectOfType looks only at active objects, so the Bike line appears only while a
		// bike with a Bike script is in the scene.
		if (GameObject.FindObjectOfType(typeof(Bike)))
			Console.WriteLine("Bike: moveHorizontal " + Bike.moveHorizontal + ", bikeAcc " + Bike.bikeAcc);
	}

	static void Report(Transform t, string indent)
	{
		string line = indent + t.gameObject.name + (t.gameObject.activeSelf ? "" : " (hidden)");
		// Type name plus Show's text, trimmed, so an enabled script with nothing to show prints as
		// e.g. [AICarScript].
		foreach (Component c in t.gameObject.GetComponents<Component>()) line += " [" + (c.GetType().Name + " " + Show(c)).Trim() + "]";
		Console.WriteLine(line);
		// The walk stops at a hidden object, since nothing under it is active.
		if (t.gameObject.activeSelf) for (int i = 0; i < t.childCount; i++) Report(t.GetChild(i), indent + "  ");
	}

	static string Show(Component c)
	{
		// Cases are tried in order: the widget and script cases must stay above Behaviour, which
		// would otherwise catch them and show only 'off' or nothing.
		switch (c)
		{
			case UILabel l: return "\"" + l.text + "\"";
			case UISprite s: return "'" + s.spriteName + "' " + s.color;
			case UISlider s: return s.sliderValue.ToString(CultureInfo.InvariantCulture);
			case Renderer r: return "colour " + r.material.GetColor("_DiffuseColor");
			case Collider k: return k.enabled ? "on" : "off";
			case JoyStickFPSController j: return "missiles " + j.playerMissiles;
			// Empty when the camera has no car or its car was destroyed, which reads as false.
			case CarCameraScript cam: return cam.carObj ? "on " + cam.carObj.name : "";
			case TweenScale tw: return "scale " + tw.transform.localScale;
			case Behaviour b: return b.enabled ? "" : "off";
			default: return "";
		}
	}

	// Scene building

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		// Scripts on an object made inactive get no Awake or Start until it is shown, as frames
		// pass over inactive objects.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, string tag = "Untagged", bool active = true) where T : Component, new()
	{
		return Obj(name, parent, tag, active).AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent = null) { return Add<UILabel>(name, parent); }

	/// <summary>A blank placeholder bike: tagged Car with a collider and a CarPosition, a first child, and a body with a Renderer.</summary>
	static GameObject BikePrefab(string path)
	{
		GameObject bike = Obj(path.Substring(path.LastIndexOf('/') + 1), null, "Car");
		bike.AddComponent<BoxCollider>();
		bike.AddComponent<CarPosition>();
		Obj("CenterOfMass", bike);
		Add<Renderer>("Body", bike, "body");
		// Resources.Add takes the bike and its children out of the scene list, so they get no
		// Awake or Update; only Instantiate copies enter the scene.
		Resources.Add(path, bike);
		return bike;
	}

	/// <summary>A popup: its background sprite, and an OK button that closes it.</summary>
	static UISprite MessageBox()
	{
		UISprite box = Add<UISprite>("MessageBox", active: false);
		Add<MessageBoxButtonListener>("OkButton", box.gameObject);
		return box;
	}

	static InitializeTopMenu TopBar()
	{
		InitializeTopMenu top = Add<InitializeTopMenu>("TopBar");
		top.lblPlayerCoins = Label("lblPlayerCoins", top.gameObject);
		top.lblPlayerTickets = Label("lblPlayerTickets", top.gameObject);
		top.fuelSlider = Add<UISlider>("fuelSlider", top.gameObject);
		return top;
	}

	/// <summary>A row of buttons, each with a child sprite.</summary>
	static void Row<T>(GameObject parent, string name, int count) where T : Component, new()
	{
		GameObject row = Obj(name + "s", parent);
		// For example, Row(parent, "Item", 5) makes Items holding Item1 to Item5, each with a
		// child named Sprite.
		for (int i = 1; i <= count; i++) Add<UISprite>("Sprite", Add<T>(name + i, row).gameObject);
	}

	static GameObject Home()
	{
		GameObject canvas = Obj("Canvas");
		Obj("MenuPanel", canvas);
		Obj("ButtonsPanel", canvas);
		Add<IntroDelay>("Intro").HomeUI = Obj("HomeUI", active: false);
		GameObject gav3 = Obj("GAv3");
		gav3.AddComponent<GoogleAnalyticsV3>();
		Resources.Add("GAv3", gav3);
		GoogleAnalytics analytics = Add<GoogleAnalytics>("GoogleAnalytics");
		analytics.GAv3_Prefab = gav3;
		analytics.Scene_Views = new[] {
			GameAnalytics_Views.Main_Menu, GameAnalytics_Views.Vehicle_Selection, GameAnalytics_Views.Track_Selection,
			GameAnalytics_Views.Level_Selection, GameAnalytics_Views.Vehicle_Selection, GameAnalytics_Views.Vehicle_Selection,
			GameAnalytics_Views.Game_Play, GameAnalytics_Views.Game_Play, GameAnalytics_Views.Game_Play, GameAnalytics_Views.Main_Menu };
		HomSceneListener home = Add<HomSceneListener>("Home");
		home.QuitMsgBox = Obj("QuitMsgBox", active: false);
		home.LoadingSprite = Obj("LoadingSprite", active: false);
		home.removeAds = Obj("removeAds");
		home.gameObject.AddComponent<MainMenuAnimationScripts>();
		// The returned object holds both the listener and the menu animation script, so plain
		// METHOD inputs reach both.
		return home.gameObject;
	}

	static GameObject Profile()
	{
		ProfileSceneListener profile = Add<ProfileSceneListener>("Profile");
		profile.profileLbls = new[] { "Coins", "Tickets", "PlayTime", "OwnedBikes", "TotalTime" }.Select(n => Label(n)).ToArray();
		return profile.gameObject;
	}

	static GameObject LeaderBoard()
	{
		LeaderBoardListener board = Add<LeaderBoardListener>("LeaderBoard");
		board.Level1Coins = Label("Level1Coins");
		board.BestTime = Label("BestTime");
		return board.gameObject;
	}

	static GameObject MyCars()
	{
		MyCarsListener cars = Add<MyCarsListener>("MyCars");
		cars.carsIcons = Enumerable.Range(1, 7).Select(i => Add<UISprite>("Bike" + i + "Icon")).ToArray();
		foreach (UISprite icon in cars.carsIcons.Skip(1)) icon.alpha = 0;
		return cars.gameObject;
	}

	static GameObject Environment()
	{
		return Add<OuterLevelListener>("Environment").gameObject;
	}

	static GameObject OuterGarage()
	{
		for (int i = 1; i <= 7; i++) BikePrefab("Prefabs/car" + i);
		OuterGarageListener garage = Add<OuterGarageListener>("OuterGarage");
		garage.carPosition = Obj("CarPosition");
		garage.carPosition.transform.position = new Vector3(0, 0, 5);
		garage.LoadingSprite = Obj("LoadingSprite", active: false);
		TopBar();
		return garage.gameObject;
	}

	static GameObject InnerGarage()
	{
		for (int i = 1; i <= 7; i++) BikePrefab("Prefabs/Bike" + i);
		InnerGarageListener garage = Add<InnerGarageListener>("InnerGarage");
		InitializeTopMenu top = TopBar();
		garage.lblPlayerCoins = top.lblPlayerCoins;
		garage.lblPlayerTickets = top.lblPlayerTickets;
		garage.cylinder = Obj("Cylinder");
		((GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Bike1"))).transform.parent = garage.cylinder.transform;
		garage.LockButton = Obj("LockButton", active: false);
		garage.lblCarPrice = Label("lblCarPrice", garage.LockButton);
		garage.lblcarTickets = Label("lblcarTickets", garage.LockButton);
		garage.UnLockAllButton = Obj("UnLockAllButton");
		garage.sprtCarProp = Add<UISprite>("CarProperties");
		garage.sprtBgColorsBar = Obj("ColorsBar", active: false);
		garage.CarSelectionScrollView = Obj("CarSelectionScrollView");
		garage.PaintSelectionScrollView = Obj("PaintSelectionScrollView", active: false);
		Row<ChangeImageOnClick>(garage.CarSelectionScrollView, "Item", 5);
		Row<ChangeImageOnClick2>(garage.PaintSelectionScrollView, "Tab", 2);
		garage.sprtSplash = Obj("Splash", active: false);
		garage.bgSprtMsg = MessageBox();
		garage.MessageBox = garage.bgSprtMsg.gameObject;
		return garage.gameObject;
	}

	static GameObject Levels()
	{
		LevelSceneListener levels = Add<LevelSceneListener>("Levels");
		levels.lblCarName = Label("lblCarName");
		levels.carPic = Add<UISprite>("carPic");
		// Five level labels but four lock bars and icons: level 1 has none, so index 0 goes with
		// Level2 and index 3 with Level5.
		levels.lblLevelName = new UILabel[5];
		levels.LockBars = new GameObject[4];
		levels.LockIcons = new GameObject[4];
		for (int i = 0; i < 5; i++)
		{
			GameObject level = Obj("Level" + (i + 1));
			levels.lblLevelName[i] = Label("lblLevelName", level);
			levels.lblLevelName[i].text = "Level " + (i + 1);
			if (i == 0) continue;
			levels.LockBars[i - 1] = Obj("LockBar", level);
			levels.LockIcons[i - 1] = Obj("LockIcon", level);
		}
		levels.LoadingSprite = Obj("LoadingSprite", active: false);
		levels.bgSprtMsg = MessageBox();
		levels.MessageBox = levels.bgSprtMsg.gameObject;
		return levels.gameObject;
	}

	static GameObject Rival(string tag)
	{
		GameObject rival = Obj(tag, null, tag);
		rival.AddComponent<AICarScript>();
		rival.AddComponent<CarPosition>();
		rival.AddComponent<BoxCollider>();
		return rival;
	}

	static GameObject Race()
	{
		// Seven prefabs, Prefabs/Motorbike1 to 7, each with a Bike script that runs only on a copy
		// placed in the scene.
		for (int i = 1; i <= 7; i++) BikePrefab("Prefabs/Motorbike" + i).AddComponent<Bike>();
		for (int i = 1; i <= 2; i++) Resources.Add("Prefabs/nitro bottles/bottle" + i, Obj("bottle" + i));
		Obj("scamera", null, "scamera");
		Add<CarCameraScript>("MainCamera", null, "MainCamera");
		GameObject[] rivals = new[] { "aicar", "aicar2", "aicar3", "aicar4" }.Select(Rival).ToArray();
		// Disabled, so frames give traffic and truck no Start or Update until they are enabled.
		Add<AICarScript>("traffic", null, "traffic").enabled = false;
		Add<AICarScript>("truck", null, "truck").enabled = false;
		Add<PedaButton>("pedal", null, "pedal");
		Add<BoxCollider>("racepedal", null, "racepedal");
		Add<BoxCollider>("missileBtn", null, "missileBtn");
		Add<JoyStickFPSController>("guncontroller", null, "guncontroller");
		Add<BoxCollider>("crate").gameObject.AddComponent<DestroMissilesCrates>();
		Add<BoxCollider>("checkpoint", null, "checkpoint");
		SpawnNitroBottles spawner = Add<SpawnNitroBottles>("NitroBottles");
		spawner.nitroBottlePositions = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			spawner.nitroBottlePositions[i] = Obj("NitroPosition" + (i + 1), spawner.gameObject).transform;
			spawner.nitroBottlePositions[i].position = new Vector3(0, 0, 100 * (i + 1));
		}
		GameObject places = Obj("CarPositionsLbl");
		RaceManager manager = Add<RaceManager>("RaceManager");
		// Five entries: the four rivals, then an empty slot holding null.
		manager.carObjects = rivals.Concat(new GameObject[1]).ToArray();
		manager.lblCarPositions = rivals.Select(r => Label(r.name + "Place", places)).ToArray();
		manager.lblPosition = Label("PlayerPlace", places);
		countDowno countdown = Add<countDowno>("Race");
		countdown.countMax = 3;
		countdown.CarPositionsLbl = places;
		countdown.gameObject.AddComponent<GamePLayUI>();
		return countdown.gameObject;
	}
}
