// Stand-in for the Unity engine: time, input, screen, GUI, prefs, the web page, sound and the console. What can't be
// had here (the page, speakers, the screen) is recorded in Engine.log or GUI.drawn for the host to show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
		public static float timeSinceLevelLoad;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode
	{
		A,
		D,
		P,
		LeftArrow,
		RightArrow
	}

	public static class Input
	{
		internal static Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.ContainsKey(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		// For the host: the key goes down now and is held for that many frames.
		public static void Hold(KeyCode key, int frames)
		{
			held[key] = frames;
			down.Add(key);
		}

		internal static void EndFrame()
		{
			down.Clear();
			foreach (KeyCode key in held.Keys.ToList())
				if (--held[key] <= 0)
					held.Remove(key);
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool fullScreen;
		public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static GUISkin skin;
		// For the host: the controls drawn this frame, and the button click or slider value that the next frame's controls take.
		public static List<string> drawn = new List<string>();
		public static string click;
		public static float? slide;

		public static void Box(Rect position, string text)
		{
			drawn.Add("box \"" + text + "\"");
		}

		public static void Label(Rect position, string text)
		{
			drawn.Add("label \"" + text + "\"");
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add("button \"" + text + "\"");
			if (click != text)
				return false;
			click = null;
			return true;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (slide != null)
				value = Math.Clamp(slide.Value, leftValue, rightValue);
			slide = null;
			drawn.Add("slider " + value.ToString(CultureInfo.InvariantCulture));
			return value;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static float GetFloat(string key)
		{
			return values.TryGetValue(key, out object value) && value is float number ? number : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		// For the host: reads the prefs saved in this file, and makes it the one that Save writes.
		public static void Load(string path)
		{
			file = path;
			if (!File.Exists(path))
				return;
			foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
				values[line[0]] = line[1] == "int" ? (object)int.Parse(line[2], CultureInfo.InvariantCulture) : float.Parse(line[2], CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			if (file == null)
				return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		// Takes effect at the frame's end.
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void ExternalEval(string script)
		{
			Engine.log.Add("ExternalEval " + script);
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			Engine.log.Add("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Engine.log.Add("sound " + clip.name + " at " + position);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log.Add("console " + message);
		}
	}

	public static class GL
	{
		public static bool wireframe;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
