// The example host: builds one of the scripts' scenes in the engine stand-in, then reads one
// command a line, runs the frame(s) and prints what comes out.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Name of the scene that Build last made; Report picks its summary by it, and both menu scenes
	/// fall to the default report of draws and prefs.
	/// </summary>
	static string scene;

	public static void Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.WriteLine("usage: SCENE [WIDTHxHEIGHT]; scenes: MainMenuNew MainMenuScript torch skid wood");
			return;
		}
		// The optional size such as "1280x720" splits on 'x' into 1280 and 720, and it is set
		// before Build so the scripts see it from their first message on.
		if (args.Length > 1)
		{
			string[] size = args[1].Split('x');
			Screen.width = int.Parse(size[0]);
			Screen.height = int.Parse(size[1]);
		}
		// Set before Build, because the menus build their store address from it, as the tests'
		// expected "id=com.example.game" shows.
		Application.bundleIdentifier = "com.example.game";
		// Prefs live in PlayerPrefs.txt beside the executable, so what one run saves is loaded by
		// the next.
		Host.Reset(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		try
		{
			Build(args[0]);
		}
		catch (ArgumentException e)
		{
			Console.WriteLine("error: " + e.Message);
			return;
		}
		// The first frame sends Start and the first Update and OnGUI, so the first report already
		// shows the opening screen.
		Host.Frame();
		Console.WriteLine(Report());
		string line;
		// Commands are read until input ends; a failing command, such as an empty line, a bad
		// number or an unknown name, prints its error, skips the report and leaves the loop
		// running.
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
				Console.WriteLine(Report());
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	// The objects that the scene's scripts look up, and the scripts on them.
	public static void Build(string name)
	{
		// AddComponent sends Main and Awake at once, so an object that a script finds from those
		// must be made before it; Start waits for the first frame and sees the whole scene.
		switch (name)
		{
			case "MainMenuNew":
				GameObject menu = new GameObject("MainMenu");
				menu.AddComponent<AudioSource>();
				menu.AddComponent<MainMenuNew>();
				break;
			case "MainMenuScript":
				new GameObject("MainMenu").AddComponent<MainMenuScript>();
				break;
			case "torch":
				new GameObject("Torch").AddComponent<Light>();
				new GameObject("Blinker").AddComponent<BlinkLight>();
				new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
				new GameObject("Lamp").AddComponent<LampDirection>();
				break;
			case "skid":
				new GameObject("Skidmarks").AddComponent<Skidmarks>();
				break;
			case "wood":
				new GameObject("Ground") { tag = "ground" }.AddComponent<Collider>();
				new GameObject("Log").AddComponent<Collider>().gameObject.AddComponent<woodcollision>();
				new GameObject("Log1").AddComponent<Collider>().gameObject.AddComponent<woodcollision1>();
				// One count for each of the two logs; each landing takes it down by one.
				Controller.woodfall = 2;
				break;
			default:
				// Thrown before scene is set, so Main prints the error and ends without running a
				// frame.
				throw new ArgumentException("unknown scene " + name);
		}
		scene = name;
	}

	public static void Run(string line)
	{
		// Empty entries are dropped so that repeated spaces between words don't shift the
		// arguments.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Every command runs one frame afterwards, except "frames N", which does nothing else and
		// runs N frames; 0 or less runs none.
		int frames = 1;
		switch (words[0])
		{
			case "click":
				// "click X Y" in GUI coordinates; the next frame's OnGUI takes it.
				Host.Click(Number(words[1]), Number(words[2]));
				break;
			case "key":
				Host.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "frames":
				frames = int.Parse(words[1]);
				break;
			case "camera":
				// "camera X Y Z" turns the main camera to look along that vector, for example
				// "camera 1 -1 0".
				Camera.main.transform.rotation = Quaternion.LookRotation(Vector(words, 1));
				break;
			case "mark":
				Skidmarks skidmarks = GameObject.Find("Skidmarks").GetComponent<Skidmarks>();
				// "mark X Y Z INTENSITY WIDTH LAST" with the normal fixed straight up; the printed
				// index is what a later mark passes as LAST to link to this one.
				Console.WriteLine("AddSkidMark returned " + skidmarks.AddSkidMark(Vector(words, 1), new Vector3(0, 1, 0), Number(words[4]), Number(words[5]), int.Parse(words[6])));
				break;
			case "hit":
				GameObject log = GameObject.Find(words[1]);
				// "hit NAME TAG" takes the first other object with that tag and a Collider, so
				// "hit Log ground" finds Ground.
				GameObject other = Host.scene.Find(o => o != log && o.tag == words[2] && o.GetComponent<Collider>() != null);
				if (log == null || other == null)
				{
					throw new ArgumentException("no object " + words[1] + ", or no other collider tagged " + words[2]);
				}
				Host.Collide(log, other);
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
		for (; frames > 0; frames--)
		{
			Host.Frame();
		}
	}

	static string Report()
	{
		switch (scene)
		{
			case "torch":
				return "torch " + (GameObject.Find("Torch").GetComponent<Light>().enabled ? "on" : "off") + ", lamp forward " + GameObject.Find("Lamp").transform.forward;
			case "skid":
				Mesh mesh = GameObject.Find("Skidmarks").GetComponent<MeshFilter>().mesh;
				return "vertices " + mesh.vertices.Length + ", triangle indexes " + mesh.triangles.Length;
			case "wood":
				return "woodfall " + Controller.woodfall + ", logs in the scene: " + string.Join(" ", Host.scene.Where(o => o.name.StartsWith("Log")).Select(o => o.name));
			default:
				// Both menus: the frame's draw records one a line, then the stored Steering and
				// music and the listener volume.
				return string.Join("\n", Host.draws) + "\nprefs: Steering=" + PlayerPrefs.GetString("Steering") + " music=" + PlayerPrefs.GetString("music") + ", volume " + AudioListener.volume;
		}
	}

	static float Number(string word)
	{
		// The invariant culture makes "0.4" parse the same under any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static Vector3 Vector(string[] words, int first)
	{
		// Three numbers from words[first] to words[first + 2]; "camera 1 -1 0" gives (1, -1, 0).
		return new Vector3(Number(words[first]), Number(words[first + 1]), Number(words[first + 2]));
	}
}
