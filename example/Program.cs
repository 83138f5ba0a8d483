// The start: does Unity's part for the game's scripts on the engine stand-in. It builds the scenes
// (Scenes.cs), runs frames and turns typed lines into device input.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Application.platform is set before the scene loads because Input.touchCount reads it to
	/// decide whether the pointer also counts as a touch. Scenes.Build is handed to
	/// Player.SceneLoader before Player.Load asks for the first scene, and one frame runs before
	/// any typed line.
	/// </summary>
	public static void Start(string scene, RuntimePlatform platform)
	{
		Application.platform = platform;
		Player.SceneLoader = Scenes.Build;
		Player.Load(scene);
		Player.Frame();
	}

	public static void Execute(string line)
	{
		// Splitting drops empty entries, so a blank line does nothing; a command short of words
		// throws IndexOutOfRangeException, which Main catches.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		switch (w[0])
		{
			// The press and the release fall in separate frames, so Input's button-down and
			// button-up flags each get a frame of their own; nothing happens if Press reaches no
			// object.
			case "click": if (Press(w[1])) { Player.Frame(); Input.Release(); Player.Frame(); } break;
			case "press": if (Press(w[1])) Player.Frame(); break;
			case "release": Input.Release(); Player.Frame(); break;
			case "drag": Drag(w[1], float.Parse(w[2]), float.Parse(w[3])); break;
			// Only key releases can be typed: "key Escape" makes GetKeyUp(KeyCode.Escape) true
			// until Input.EndFrame clears it.
			case "key": Input.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Player.Frame(); break;
			case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Player.Frame(); break;
			case "fly":
				// Exactly four words are read as coordinates, so "fly 0 5 40" heads for (0, 5,
				// 40); otherwise the second word names the object to fly to.
				GameObject to = w.Length == 4 ? null : GameObject.Find(w[1]);
				if (w.Length == 4 || to != null)
					Fly(to == null ? new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3])) : to.transform.position);
				else
					Console.WriteLine("[host] nothing to fly to named " + w[1]);
				break;
			case "steer":
				// Only the Game scene has an object tagged AircraftModel; the power is optional,
				// so "steer 10 -5" sets both wing angles and leaves the engine as it is.
				AirCraftHandler handler = GameObject.FindGameObjectWithTag("AircraftModel").GetComponent<AirCraftHandler>();
				handler.SetFrontWingRotation(float.Parse(w[1]));
				handler.SetBackWingRotation(float.Parse(w[2]));
				if (w.Length > 3)
					handler.SetEnginePower(float.Parse(w[3]));
				break;
			// "app pause" sends true; any other second word sends false.
			case "app": Player.SendAll("OnApplicationPause", w[1] == "pause"); break;
			case "show": Show(w[1]); break;
			case "prefs": Console.Write(PlayerPrefs.ToText()); break;
			default: Console.WriteLine("[host] commands: click, press, release, drag, key, frames, fly, steer, app, show, prefs"); break;
		}
	}

	// Presses where a camera sees the object, with a ray that reaches it.
	static bool Press(string name)
	{
		// An unknown name leaves the Where filter with no camera, so the message prints. Otherwise
		// each camera projects the object to the screen and casts a ray back through that point,
		// and the first camera whose ray hits a collider on the object itself gets the press.
		GameObject target = GameObject.Find(name);
		foreach (Camera cam in Player.Cameras().Where(c => target != null))
		{
			Vector3 p = cam.WorldToScreenPoint(target.transform.position);
			if (Physics.RaycastAll(cam.ScreenPointToRay(p)).Any(h => h.collider.gameObject == target))
			{
				Input.Press(p);
				return true;
			}
		}
		Console.WriteLine("[host] nothing to press named " + name);
		return false;
	}

	/// <summary>
	/// dx and dy are screen pixels split into ten steps: "drag LevelStrip 100 0" moves the pointer
	/// 10 pixels a frame, twelve frames in all.
	/// </summary>
	static void Drag(string name, float dx, float dy)
	{
		if (!Press(name))
			return;
		Vector3 start = Input.mousePosition;
		Player.Frame();
		for (int i = 1; i <= 10; i++)
		{
			Input.MoveTo(start + new Vector3(dx, dy, 0) * (i / 10f));
			Player.Frame();
		}
		Input.Release();
		Player.Frame();
	}

	// Moves the plane 0.5 units a frame, as the physics would; a kinematic body is held.
	static void Fly(Vector3 target)
	{
		Transform plane = GameObject.FindGameObjectWithTag("Aircraft").transform;
		// MoveTowards never overshoots, so the loop ends on the target: 3.2 units take seven
		// frames, six of 0.5 and one of 0.2.
		while (Vector3.Distance(plane.position, target) > 0)
		{
			if (plane.GetComponent<Rigidbody>().isKinematic)
			{
				Console.WriteLine("[host] the plane is held");
				return;
			}
			plane.position = Vector3.MoveTowards(plane.position, target, 0.5f);
			Player.Frame();
		}
	}

	static void Show(string name)
	{
		GameObject g = GameObject.Find(name) ?? Player.Objects.FirstOrDefault(o => o.name == name);
		if (g == null)
		{
			Console.WriteLine("[host] no object named " + name);
			return;
		}
		Console.WriteLine(name + " active=" + g.activeSelf + " position=" + g.transform.position);
		foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			string fields = string.Join(" ", c.GetType().GetFields().Select(f => f.Name + "=" + Text(f.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + " " + fields);
		}
	}

	static string Text(object value)
	{
		UnityEngine.Object o = value as UnityEngine.Object;
		Array a = value as Array;
		return o != null ? o.name : a != null ? "[" + a.Length + "]" : value == null ? "null" : value.ToString();
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		int p = Array.IndexOf(args, "--platform");
		RuntimePlatform platform = p >= 0 ? (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[p + 1]) : RuntimePlatform.LinuxPlayer;
		// The scene is the first argument that neither starts with "--" nor follows --platform:
		// "--platform Android Game" loads Game, and no arguments load MainMenu.
		string scene = args.Where((a, i) => !a.StartsWith("--") && (p < 0 || i != p + 1)).FirstOrDefault() ?? "MainMenu";
		Host.Start(scene, platform);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				Host.Execute(line);
			}
			catch (FormatException)
			{
				Console.WriteLine("[host] not a number in: " + line);
			}
			catch (IndexOutOfRangeException)
			{
				Console.WriteLine("[host] too few words in: " + line);
			}
		}
	}
}
