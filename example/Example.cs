// The start: it plays the Unity engine's part for the game's scripts. It builds the scenes' objects in
// code, runs the frames and hands typed input to the scripts, one command a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Example
{
	/// <summary>
	/// Menu turns each of these names into an empty AudioClip of that name and hands the list to
	/// SoundController.
	/// </summary>
	static readonly string[] sounds = { "click", "Select", "unlock", "coin", "crash", "ambient", "pedal", "brakes",
		"engineOn", "engineOff", "transmission_d", "reverse", "horn" };
	/// <summary>
	/// True between a "drag" and a "release" command: the first drag presses the wheel, each later
	/// one moves it.
	/// </summary>
	static bool dragging;
	/// <summary>
	/// Set by the "wait" command and counted down by Do, one frame with no input per unit.
	/// </summary>
	static int waitFrames;

	/// <summary>
	/// Scenes get their index in the order added: menu is 0, which Boot loads, city1 is 1 and
	/// Preloader is 2; each Action builds that scene's objects when SceneManager switches to it.
	/// </summary>
	static Example()
	{
		SceneManager.AddScene("menu", Menu);
		SceneManager.AddScene("city1", City);
		SceneManager.AddScene("Preloader", Preload);
	}

	public static void Main()
	{
		Boot();
		Status();
		// Stops at the end of input or once Engine.quit is set, each line being one command.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null; ) Do(line);
	}

	/// <summary>Loads the menu, scene 0, as the game's start does.</summary>
	public static void Boot()
	{
		// Makes float.Parse and the printed numbers use a dot whatever the machine's locale, so
		// "tilt 0.5" reads as a half.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// LoadScene only marks scene 0 as pending; the Frame below builds it at that frame's end
		// and runs Awake, so the scene's Start methods wait for the first command's frame.
		SceneManager.LoadScene(0);
		Engine.Frame();
	}

	/// <summary>Runs one typed command in a frame, as Unity hands on input, and prints the status line.</summary>
	public static void Do(string line)
	{
		// The command runs inside the frame after Start and before FixedUpdate and Update, as
		// Unity delivers input events; an exception is printed and the frame still finishes.
		Engine.Frame(() =>
		{
			// Repeated spaces give no empty words; an empty line gives no words at all, so
			// words[0] throws and is reported like any other failed command.
			try { Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine($"can't do \"{line}\": {e.Message}"); }
		});
		// After "wait 1" this runs 50 more frames before the status line; after any other command
		// the count is already 0.
		for (; waitFrames > 0; waitFrames--) Engine.Frame();
		Status();
	}

	static void Status() =>
		Console.WriteLine($"[{SceneManager.GetActiveScene().name}] coins {GlobalObserver.inst.Cash}, car {GlobalObserver.inst.carNumber}, time scale {Time.timeScale}");

	/// <summary>
	/// Only active objects are found, so a button under a hidden panel is reported as missing; the
	/// ArgumentException becomes the "can't do" message in Do.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no " + name + " here");

	static void Command(string[] words)
	{
		// One event serves every pointer command; only "drag" gives it a position, the others
		// leave it at zero.
		var touch = new PointerEventData();
		switch (words[0])
		{
			case "click": Find(words[1]).GetComponent<Button>().onClick.Invoke(); break;
			// The named object must carry a component with the handler, such as Pedal; without one
			// GetComponent gives null and the call throws, which Do reports.
			case "down": Find(words[1]).GetComponent<IPointerDownHandler>().OnPointerDown(touch); break;
			case "up": Find(words[1]).GetComponent<IPointerUpHandler>().OnPointerUp(touch); break;
			case "drag":
				// Always the first active Wheel; "drag 400 260" then "drag 450 260" presses at the
				// first point and drags to the second.
				var wheel = Object.FindObjectsOfType<Wheel>().FirstOrDefault() ?? throw new ArgumentException("no wheel here");
				touch.position = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
				if (dragging) wheel.OnDrag(touch);
				else wheel.OnPointerDown(touch);
				dragging = true;
				break;
			case "release":
				// First throws when no wheel is active, which Do reports as well.
				Object.FindObjectsOfType<Wheel>().First().OnPointerUp(touch);
				dragging = false;
				break;
			// Only x is set, y and z become 0, and the value stays until the next "tilt".
			case "tilt": Input.acceleration = new Vector3(float.Parse(words[1]), 0f, 0f); break;
			// Only "key escape" matches; any other key falls to the unknown-command case, and the
			// key counts for this one frame since Frame clears keysUp at its end.
			case "key" when words[1] == "escape": Input.keysUp.Add(KeyCode.Escape); break;
			case "hit": Hit(Find(words[1])); break;
			// Seconds over the 0.02 s step: "wait 1.5" gives 75 frames; each frame advances game
			// time by 0.02 times the time scale, so at scale 0 the frames pass but game time
			// stands still, and zero or a negative time runs no extra frame.
			case "wait": waitFrames = (int)Math.Round(float.Parse(words[1]) / 0.02f); break;
			case "show":
				// Names repeat, so every active match is printed: "show path" lists the three npc
				// path points.
				var found = Object.FindObjectsOfType<Transform>().Where(t => t.name == words[1]).ToArray();
				if (found.Length == 0) throw new ArgumentException("no " + words[1] + " here");
				foreach (var t in found)
					Console.WriteLine($"{t.name}: position {t.position}, rotation {t.rotation.eulerAngles}"
						+ (t.GetComponent<Text>() is Text text ? $", text \"{text.text}\"" : "")
						+ (t.GetComponent<Image>() is Image image ? $", sprite {image.sprite?.name}" : ""));
				break;
			default: throw new ArgumentException("unknown command");
		}
	}

	/// <summary>The player's car touches target: a trigger such as a coin, or a body such as a car.</summary>
	static void Hit(GameObject target)
	{
		// MainController.instance exists only in the city scene, so in the menu this throws before
		// anything is sent.
		if (!MainController.instance) throw new ArgumentException("no car here");
		var car = MainController.instance.car.gameObject;
		// The target needs a Collider to choose between the two messages; without one this line
		// throws and Do reports it.
		if (target.GetComponent<Collider>().isTrigger) target.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		else target.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
	}

	/// <summary>
	/// The parent is set first so that position is taken relative to it; with no parent the object
	/// sits at the root of the scene.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, Vector3 position = default)
	{
		var obj = new GameObject(name);
		obj.transform.parent = parent?.transform;
		obj.transform.localPosition = position;
		return obj;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new() => Obj(name, parent).AddComponent<T>();

	/// <summary>
	/// An Image is added so the object looks like a UI button; with no onClick the button carries
	/// only what other scripts add to it.
	/// </summary>
	static Button Btn(string name, GameObject parent, UnityAction onClick = null)
	{
		var button = Add<Button>(name, parent);
		button.gameObject.AddComponent<Image>();
		if (onClick != null) button.onClick.AddListener(onClick);
		return button;
	}

	static void Pedal(string name, GameObject parent, UnityAction down, UnityAction up)
	{
		var pedal = Add<Pedal>(name, parent);
		pedal.down = down;
		pedal.up = up;
	}

	/// <summary>
	/// Text is added after L18n; while a scene is built Awake is held back until the whole scene
	/// exists, so both components are there when L18n wakes.
	/// </summary>
	static void Label(GameObject parent, string key)
	{
		var label = Add<L18n>("label", parent);
		label.key = key;
		label.gameObject.AddComponent<Text>();
	}

	static void Menu()
	{
		new GameObject("SoundController").AddComponent<SoundController>().clips = sounds.Select(s => new AudioClip { name = s }).ToList();
		new GameObject("NativeFeatues").AddComponent<NativeFeatues>();
		var ui = new GameObject("menu");
		var menu = ui.AddComponent<MainMenuControll>();
		menu._Do = Btn("Play", ui);
		menu._More = Btn("More", ui);
		menu._PrivPolice = Btn("PrivPolice", ui);
		menu._rate = Btn("Rate", ui);
		// car0 costs nothing and starts idle; car1 at 100 and car2 at 300 start locked.
		Add<CarSelector>("CarSelector", ui).Toogles = new List<CarToogle> { Toogle("car0", ui, 0, 0), Toogle("car1", ui, 1, 100), Toogle("car2", ui, 2, 300) };
		Offer(ui);
		Btn("plus", ui, () => PopUpMony.inst.PlusInit());
		Btn("share", ui, () => NativeFeatues.inst.Share());
		Btn("city1", ui, () => CarSelector.inst.StartCoroutine(CarSelector.inst.LoadScenesEnumerator("city1")));
	}

	static CarToogle Toogle(string name, GameObject parent, int number, int price)
	{
		var toogle = Btn(name, parent).gameObject.AddComponent<CarToogle>();
		toogle.number = number;
		toogle.UnlockPrice = price;
		// Any price above zero locks the car: car1's 100 gives @lock, car0's 0 gives idle.
		toogle.status = price > 0 ? ToogleStatus.@lock : ToogleStatus.idle;
		toogle.UnlockText = Add<Text>("price", toogle.gameObject);
		toogle.SelectedObject = Obj("SelectedObject", toogle.gameObject);
		toogle.LockObject = Obj("LockObject", toogle.gameObject);
		return toogle;
	}

	static void Offer(GameObject parent)
	{
		var popup = Add<PopUpMony>("PopUpMony", parent);
		popup.StatObj = Obj("offer", popup.gameObject);
		popup.DescripText = Add<Text>("DescripText", popup.StatObj);
		popup.do_ = Btn("do", popup.StatObj);
		Label(popup.do_.gameObject, "do");
		popup.close_ = Btn("close", popup.StatObj);
		Label(popup.close_.gameObject, "close");
		// The offer starts hidden, so "do" and "close" can't be found until a script shows it.
		popup.StatObj.SetActive(false);
	}

	static void City()
	{
		var follow = new GameObject("CameraFolowTarger").AddComponent<CameraFolowTarger>();
		// The camera rides 3 up and 6 behind as a child of the follow object, which eases after
		// its target.
		var camera = Obj("camera", follow.gameObject, new Vector3(0f, 3f, -6f));
		camera.AddComponent<Camera>();
		var main = camera.AddComponent<MainController>();
		var screen = camera.AddComponent<ScreenController>();
		var ui = screen.gameMenu = new GameObject("gameMenu");
		main.cameraFollow = follow;
		main.cameraIn = Obj("cameraIn");
		main.map1 = Obj("map1");
		// Each public Sprite field of MainController gets a Sprite named after the field, so
		// "show" prints which one an Image holds.
		foreach (var field in typeof(MainController).GetFields().Where(f => f.FieldType == typeof(Sprite)))
			field.SetValue(main, new Sprite { name = field.Name });

		Btn("engine", ui, main.CheckEnngine);
		Btn("lever", ui, main.CheckLever);
		Btn("icon_wheel", ui, () => main.ChangeType(1));
		Btn("icon_acc", ui, () => main.ChangeType(2));
		Btn("icon_arrows", ui, () => main.ChangeType(3));
		Btn("cam", ui, main.ChangeCam);
		Btn("horn", ui, main.beepButton);
		Btn("back", ui, screen.Back);
		Pedal("gas", ui, main.GasDown, main.GasUp);
		Pedal("brake", ui, main.StopDown, main.StopUp);
		var steer = Obj("icons_steer", ui);
		Pedal("left", steer, main.LeftDown, main.LeftUp);
		Pedal("right", steer, main.RightDown, main.RightUp);
		// The only object here built with a RectTransform, through the constructor's component
		// types.
		var wheel = new GameObject("wheel", typeof(RectTransform));
		wheel.transform.parent = ui.transform;
		wheel.transform.localPosition = new Vector3(400f, 200f, 0f);
		wheel.AddComponent<Image>();
		wheel.AddComponent<Wheel>();
		// Three cabins, each with its needle objects, all inactive, so none can be found until a
		// script turns one on.
		for (int i = 0; i < 3; i++)
		{
			var cabin = Obj("cabin" + i, ui);
			Obj("speed_arrow", cabin);
			Obj("taho_arrow", cabin);
			Obj("wheel_inner", cabin);
			cabin.SetActive(false);
		}
		Offer(ui);
		Btn("plus", ui, () => PopUpMony.inst.PlusInitInGame());

		main.Cars = new List<CarController>();
		// Three cars spaced 5 apart on x (car0 at 0, car1 at 5, car2 at 10), all tagged Player and
		// inactive.
		for (int i = 0; i < 3; i++)
		{
			var car = Obj("car" + i, null, new Vector3(5f * i, 0f, 0f));
			car.tag = "Player";
			var controller = car.AddComponent<CarController>();
			car.AddComponent<ResetPosition>();
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			Obj("car_body", car);
			controller.stopLights = Obj("stop_lights", car);
			controller.stopLights.SetActive(false);
			controller.backLights = Obj("back_lights", car);
			controller.backLights.SetActive(false);
			// The front wheel sits at (0.8, 0, 1.2) relative to its car and is its own wheel
			// model.
			var carWheel = Obj("front_wheel", car, new Vector3(0.8f, 0f, 1.2f)).AddComponent<CarWheel>();
			carWheel.car = controller;
			carWheel.wheelModel = carWheel.gameObject;
			carWheel.gameObject.AddComponent<RotateWheel>().wheel = carWheel;
			car.SetActive(false);
			main.Cars.Add(controller);
		}

		var pointer = new GameObject("Pointer").AddComponent<Pointer>();
		var assets = new GameObject("assets");
		// Inactive, so the coin prefab under it never wakes or updates and can't be found; an
		// Instantiate copy lands at the root, active, and wakes there.
		assets.SetActive(false);
		pointer.CoinPrefab = Obj("coin", assets);
		pointer.CoinPrefab.AddComponent<CashTrigger>();
		pointer.CoinPrefab.AddComponent<Collider>().isTrigger = true;
		// Six points 20 apart on x at z 30: point0 at (0, 0, 30) up to point5 at (100, 0, 30).
		pointer.ActualObjectlist = Enumerable.Range(0, 6).Select(i => new pointer { ActualPoints = Obj("point" + i, null, new Vector3(20f * i, 0f, 30f)) }).ToList();

		// The npc starts on its first path point, (0, 0, 50), and loops through the three points.
		var npc = Obj("npc", null, new Vector3(0f, 0f, 50f));
		npc.AddComponent<Collider>();
		var path = npc.AddComponent<PathSplines>();
		path.points = new[] { new Vector3(0f, 0f, 50f), new Vector3(40f, 0f, 50f), new Vector3(40f, 0f, 90f) }.Select(p => Obj("path", null, p).transform).ToList();
		npc.AddComponent<CarNPCHandl>().path = path;
		new GameObject("SoundManager").AddComponent<SoundManager>();
	}

	static void Preload()
	{
		var loader = new GameObject("Preloader");
		loader.AddComponent<Preloader>();
		Label(loader, "loading");
	}
}

/// <summary>Hands a pedal's press and release on, as an EventTrigger in the scene would.</summary>
public class Pedal : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	/// <summary>
	/// Both actions must be set, as the city scene does for every pedal; an unset one makes the
	/// event throw.
	/// </summary>
	public UnityAction down, up;
	public void OnPointerDown(PointerEventData eventData) => down();
	public void OnPointerUp(PointerEventData eventData) => up();
}
