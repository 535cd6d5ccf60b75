// The start: a console host that plays the Unity engine's part. It builds each scene's objects as
// the scene would hold them, runs Awake, Start and the frames, and reads commands from standard
// input, printing after each the lines of state that changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps one scene live at a time: Load rebuilds it, Frames advances it, and Run turns text
/// commands into calls on its script or on the engine's static state. The tests call Load, Frames
/// and Hitch directly, without going through Run.
/// </summary>
public static class Host
{
	/// <summary>The loaded scene's script, whose public methods are its buttons.</summary>
	public static MonoBehaviour script;

	/// <summary>
	/// The 1280 by 720 screen gives the 16:9 shape that the background sprite adapts to. Android
	/// lets the back key count. At 0.02 seconds a frame, 50 frames make one game second at time
	/// scale 1.
	/// </summary>
	static Host()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Application.platform = RuntimePlatform.Android;
		Time.frameTime = 0.02f;
		// Every LoadLevel, including those made by the game's buttons, empties the object list and
		// then calls Build, so each scene is built from nothing.
		Application.levelLoader = Build;
	}

	public static void Main()
	{
		Load("Main Menu");
		Run(Console.In, Console.Out);
	}

	public static void Load(string scene) => Application.LoadLevel(scene);

	static void Build(string scene)
	{
		// Cleared first so that a scene name no branch below matches, such as Game Over, leaves no
		// script; commands then answer that there is no button.
		script = null;
		if (scene == "Main Menu")
		{
			// Script returns the script itself, so settingUI can be reached at once. It needs an
			// Animation for the settings panel's clips to play.
			Script<MainMenu>("settingUI loading ExitDialogue").settingUI.AddComponent<Animation>();
			var background = new GameObject("Background");
			background.AddComponent<SpriteRenderer>();
			background.AddComponent<Multires>();
		}
		else if (scene == "Vehicle Selection")
		{
			// The carousel is made by hand instead of through Script, so every field it uses is
			// filled here. UI gives the panel and the centre a RectTransform in place of the plain
			// Transform, which is what lets these casts succeed.
			var carousel = new GameObject("Carousel").AddComponent<ScrollRectSnap>();
			carousel.panel = (RectTransform)UI("Panel").transform;
			carousel.center = (RectTransform)UI("Center").transform;
			carousel.btn = new Button[3];
			for (int i = 0; i < 3; i++)
			{
				var button = carousel.btn[i] = NewButton("Vehicle " + (i + 1));
				// The parent is set before the anchored position because setting a parent keeps
				// the world position. In this order the buttons end at local x 0, 2 and 4 under
				// the panel.
				button.transform.parent = carousel.panel;
				((RectTransform)button.transform).anchoredPosition = new Vector2(2 * i, 0);
			}
			carousel.width = carousel.Height = 1.2f;
			carousel.speed = 5;
			// Set by hand because Script, which otherwise records the scene's script, is not used
			// here.
			script = carousel;
			new GameObject("Vehicle").AddComponent<Rotate>();
		}
		else if (scene == "Level Selection")
		{
			var selection = Script<LevelSelection>("WheatfieldSize CottonfieldSize CornfieldSize backCropButton loading");
			// Each of the 12 buttons starts disabled, with a Lock child at index 0 that SceneTests
			// reads through GetChild(0).
			selection.levelButton = new Button[12];
			for (int i = 0; i < 12; i++)
			{
				var button = selection.levelButton[i] = NewButton("Level " + (i + 1));
				button.enabled = false;
				new GameObject("Lock").transform.parent = button.transform;
			}
		}
		else if (scene.StartsWith("Level"))
		{
			var hud = Script<HudCameraScript>("pauseMenu hudObj fuelDialogue insufficientCash Loading OutSideCamera machineControlPressed "
				+ "wheatsmallField wheatMediumField wheatLargeField cottonsmallField cottonMediumField cottonLargeField cornsmallField cornmediumField cornLargeField");
			hud.vehicles = new GameObject[3];
			hud.cutters = new GameObject[3];
			// Each vehicle gets a drive script, an engine sound and a Tractor Joint child. That
			// joint is its first child and the one Hitch looks up. Each cutter gets an Animation
			// for its rotation clip.
			for (int i = 0; i < 3; i++)
			{
				var vehicle = hud.vehicles[i] = new GameObject("Vehicle " + (i + 1));
				vehicle.AddComponent<DriveScript>();
				vehicle.AddComponent<AudioSource>();
				Child("Tractor Joint", vehicle);
				(hud.cutters[i] = new GameObject("Cutter " + (i + 1))).AddComponent<Animation>();
			}
			// These lines run after Script has filled the fields. The fuel bar's AudioSource is
			// the alarm the tests watch. OutSideCamera carries the follow script whose distance
			// and height the camera views change.
			hud.fuel.AddComponent<AudioSource>();
			hud.settingUI.AddComponent<Animation>();
			hud.OutSideCamera.AddComponent<SmoothFollowCSharp2>();
			// Tagged so that FindWithTag("CameraTarget") returns it.
			new GameObject("Camera Target").tag = "CameraTarget";
			// The trailer's joint carries the collider and the MakeAJoint that Hitch sends
			// OnTriggerEnter to.
			Child("Trailer Joint", new GameObject("Trailer")).AddComponent<MakeAJoint>();
		}
		// Every active object gets Awake before any object gets Start; objects made hidden get
		// neither.
		Broadcast("Awake");
		Broadcast("Start");
	}

	/// <summary>
	/// The scene's script, with each public GameObject, Button and Text field that the inspector
	/// shows filled with an object of the field's name; the named ones start hidden.
	/// </summary>
	static T Script<T>(string hidden) where T : MonoBehaviour, new()
	{
		var scene = new GameObject(typeof(T).Name).AddComponent<T>();
		// Fields marked HideInInspector are skipped, as are fields of other types, so those keep
		// whatever the script itself gives them.
		foreach (var field in typeof(T).GetFields().Where(f => !f.IsDefined(typeof(HideInInspector), false)))
		{
			if (field.FieldType == typeof(GameObject))
			{
				var g = new GameObject(field.Name);
				// Names are matched as whole words of the list. Button and Text fields always
				// start shown.
				g.SetActive(!hidden.Split(' ').Contains(field.Name));
				field.SetValue(scene, g);
			}
			else if (field.FieldType == typeof(Button))
				field.SetValue(scene, NewButton(field.Name));
			else if (field.FieldType == typeof(Text))
				field.SetValue(scene, UI(field.Name).AddComponent<Text>());
		}
		script = scene;
		return scene;
	}

	static GameObject UI(string name)
	{
		var g = new GameObject(name);
		g.AddComponent<RectTransform>();
		return g;
	}

	/// <summary>
	/// The Image is added before the Button so that the Button's image property, which looks the
	/// Image up, finds it.
	/// </summary>
	static Button NewButton(string name)
	{
		var g = UI(name);
		g.AddComponent<Image>();
		return g.AddComponent<Button>();
	}

	static GameObject Child(string name, GameObject parent)
	{
		var g = new GameObject(name);
		g.transform.parent = parent.transform;
		// This collider is what Hitch passes to the trailer joint as the thing it touched.
		g.AddComponent<Collider>();
		return g;
	}

	/// <summary>Sends the message to each active object of the scene that is loaded when it comes.</summary>
	static void Broadcast(string method)
	{
		// A message may load another scene, which empties the list mid-loop. The copy keeps the
		// loop valid, and the Contains check skips objects of the scene that went away. For
		// example, when a level ends during Update, the rest of that level's objects get no
		// Update.
		foreach (var g in GameObject.loaded.ToArray())
			if (g.activeSelf && GameObject.loaded.Contains(g))
				g.SendMessage(method);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			// A frame sends Update to all objects, then FixedUpdate to all, and then lets go of
			// every key, so a key command counts for the next frame only.
			Broadcast("Update");
			Broadcast("FixedUpdate");
			Input.held.Clear();
		}
	}

	/// <summary>The physics' part: the trailer's joint touches the shown vehicle's tractor joint.</summary>
	public static void Hitch()
	{
		// Throws if the script is not the HUD or no vehicle is shown, and Run reports that as an
		// error. The null check makes a hitch after the trailer joint is hidden do nothing.
		var tractor = ((HudCameraScript)script).vehicles.First(v => v.activeSelf).transform.GetChild(0);
		GameObject.loaded.Find(g => g.activeSelf && g.name == "Trailer Joint")?.SendMessage("OnTriggerEnter", tractor.collider);
	}

	public static void Run(TextReader input, TextWriter output)
	{
		var before = new Dictionary<string, string>();
		// Starting from an empty line makes the first pass print the whole state before any input
		// is read. The loop ends at the end of input.
		for (var line = ""; line != null; line = input.ReadLine())
		{
			try
			{
				Do(line.Trim(), output);
			}
			catch (Exception e)
			{
				// SendMessage calls the script by reflection, which wraps any thrown exception.
				// The base exception gives the real cause, such as NullReferenceException.
				e = e.GetBaseException();
				output.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			}
			// State is compared even after a failed command. A key that has gone, such as a field
			// of the last scene's script, is not printed.
			var now = State();
			foreach (var (key, value) in now)
				if (!before.TryGetValue(key, out var old) || old != value)
					output.WriteLine(key + " = " + value);
			before = now;
		}
	}

	static void Do(string line, TextWriter output)
	{
		// The line splits into at most three parts, so the last argument of pref or set may hold
		// spaces. A missing argument throws IndexOutOfRangeException, which is reported.
		var word = line.Split(' ', 3);
		switch (word[0])
		{
		case "":
			break;
		case "frames":
			Frames(int.Parse(word[1]));
			break;
		case "pref":
			// A number is saved as an int so that GetInt can read it, as in pref Vehicle 1;
			// anything else is saved as a string.
			if (int.TryParse(word[2], out var number))
				PlayerPrefs.SetInt(word[1], number);
			else
				PlayerPrefs.SetString(word[1], word[2]);
			break;
		case "set":
			// An unknown field name gives null here and a NullReferenceException below. The value
			// is converted to the field's type with invariant culture, so set endPosition true
			// gives a bool and decimals use a point.
			var field = script.GetType().GetField(word[1]);
			field.SetValue(script, Convert.ChangeType(word[2], field.FieldType, CultureInfo.InvariantCulture));
			break;
		case "load":
			// Takes the rest of the line so that scene names with spaces, such as Main Menu, stay
			// whole.
			Load(line.Substring(5));
			break;
		case "key":
			Input.held.Add(Enum.Parse<KeyCode>(word[1]));
			break;
		case "hitch":
			Hitch();
			break;
		default:
			// Any other line is taken as the name of a public method of the script, which is how
			// buttons are pressed.
			if (script?.GetType().GetMethod(line) == null)
				output.WriteLine("no button " + line + " in this scene");
			else
				script.gameObject.SendMessage(line);
			break;
		}
	}

	static Dictionary<string, string> State()
	{
		var state = new Dictionary<string, string>
		{
			["scene"] = Application.loadedLevelName,
			["volume"] = Show(AudioListener.volume),
			["time scale"] = Show(Time.timeScale),
			["url opened"] = Application.openedURL,
			["quit"] = Show(Application.quitAsked),
		};
		// Prefs are keyed with a pref prefix so they can't be mistaken for script fields, as in
		// pref GameOver = LevelComplete.
		foreach (var (key, value) in PlayerPrefs.saved)
			state["pref " + key] = Show(value);
		if (script != null)
			foreach (var field in script.GetType().GetFields())
				state[field.Name] = Show(field.GetValue(script));
		return state;
	}

	/// <summary>
	/// Order matters here. Text is a Behaviour but shows its text. A Behaviour is on only if it is
	/// enabled and its object is shown. Other components show their object's state. Arrays print
	/// element by element, such as off off on for the vehicles when the third one is shown.
	/// </summary>
	static string Show(object value) => value switch
	{
		null => "none",
		GameObject g => g.activeSelf ? "on" : "off",
		Text t => t.text,
		Behaviour b => b.enabled && b.gameObject.activeSelf ? "on" : "off",
		Component c => Show(c.gameObject),
		Array a => string.Join(" ", a.Cast<object>().Select(Show)),
		_ => Convert.ToString(value, CultureInfo.InvariantCulture),
	};
}
