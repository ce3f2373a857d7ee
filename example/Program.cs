// The host's part: loads the first level, then runs the frame loop on typed commands, one a line, and prints the screen
// after each. PlayerPrefs are read at the start and saved at the end.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Prefs persist in a file under the user's local application data folder. The first screen
		// is printed right after Init is built, before any frame runs.
		Console.Write(Host.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "endless-drive", "PlayerPrefs.txt")));
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Host.Do(line));
		PlayerPrefs.Save();
	}
}

public static class Host
{
	// prefsFile: where PlayerPrefs are kept across runs; null keeps them in memory only.
	public static string Start(string prefsFile)
	{
		// Invariant culture makes float.Parse for slide, and the numbers printed by string
		// concatenation, use a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Reset comes first because it empties the level table and the prefs, which Register and
		// Load then fill.
		Engine.Reset();
		if (prefsFile != null)
			PlayerPrefs.Load(prefsFile);
		Levels.Register();
		Engine.Load("Init");
		return Printout();
	}

	public static string Do(string line)
	{
		// Splits into at most two parts: "hold A 30" gives "hold" and "A 30".
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		try
		{
			switch (words[0])
			{
				case "":
					Run(1);
					break;
				case "wait":
					Run(int.Parse(rest));
					break;
				case "press":
					// The key is held for one frame. EndFrame takes its count to 0 and drops it,
					// and GetKeyDown is true only until then.
					Input.Hold(Enum.Parse<KeyCode>(rest, true), 1);
					Run(1);
					break;
				case "hold":
					int frames = int.Parse(rest.Split(' ')[1]);
					Input.Hold(Enum.Parse<KeyCode>(rest.Split(' ')[0], true), frames);
					Run(frames);
					break;
				case "click":
					GUI.click = rest;
					// The first frame's OnGUI takes the click, and that frame then clears it. The
					// second frame draws whatever follows, including a level that LoadLevel loaded
					// at the end of the first frame.
					Run(2);
					break;
				case "slide":
					GUI.slide = float.Parse(rest);
					Run(2);
					break;
				case "kong":
					GameObject.Find("KongregateAPI").SendMessage("OnKongregateAPILoaded", rest);
					Run(1);
					break;
				case "objects":
					// Lists live objects, indented two spaces per ancestor. It returns without
					// running a frame or clearing the log.
					return string.Concat(Engine.objects.Select(o => new string(' ', Depth(o.transform) * 2) + o.name + " at " + o.transform.position + " turned " + o.transform.eulerAngles + " scale " + o.transform.localScale + "\n"));
				default:
					return "unknown command: " + line + "\n";
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			// Only a bad number, an unknown key name or a missing hold count is caught here; other
			// exceptions reach the caller.
			return "cannot read: " + line + "\n";
		}
		return Printout();
	}

	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame();
	}

	static int Depth(Transform t)
	{
		return t.parent == null ? 0 : 1 + Depth(t.parent);
	}

	static string Printout()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("level " + Application.loadedLevelName + " | screen " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full screen" : " window") + " | volume " + AudioListener.volume + " | user " + KongregateBridge.username);
		foreach (string control in GUI.drawn)
			screen.AppendLine("  " + control);
		GameObject car = GameObject.Find("Car");
		if (car != null)
			screen.AppendLine(string.Format("car x {0:F1} z {1:F1} speed {2:F1} | Health {3} | invulnerable {4:F2} | model {5}", car.transform.position.x, car.transform.position.z, car.rigidbody.velocity.x, Player_stats.Health, Math.Max(0, Player_stats.invulnerable), GameObject.Find("Car/Car_Model").renderer.enabled ? "shown" : "hidden"));
		foreach (GameObject camera in Engine.objects.Where(o => o.GetComponent<Camera>() != null))
			screen.AppendLine("camera " + camera.name + ": " + (camera.GetComponent<Camera>().wireframe ? "wireframe" : "solid"));
		// Identical log lines collapse into one, in order of first appearance. For example, the
		// stats call KongregateBridge makes in each Update shows once with (x30) after "wait 30".
		foreach (IGrouping<string, string> entry in Engine.log.GroupBy(l => l))
			screen.AppendLine(entry.Key + (entry.Count() > 1 ? " (x" + entry.Count() + ")" : ""));
		Engine.log.Clear();
		return screen.ToString();
	}
}
