// Stand-in for the Unity engine: the engine's own side. It keeps the live objects, sends the scripts their messages by
// name, loads the levels that the host builds, and runs each frame as the engine would for these scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// For the host: the level builders by name, the live objects, and what was recorded since it last cleared the log.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static string pendingLevel;
		const double frameTime = 0.02;
		static double now;
		static double fixedNow;
		static double levelStart;
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resume;
		}

		// For the host and the tests: back to a new start, with no levels, objects or prefs.
		public static void Reset()
		{
			Drop(o => true);
			levels.Clear();
			log.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			pendingLevel = null;
			now = fixedNow = levelStart = 0;
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.down.Clear();
			PlayerPrefs.file = null;
			PlayerPrefs.DeleteAll();
			GUI.drawn.Clear();
			Screen.SetResolution(1024, 768, false);
			AudioListener.volume = 1;
			GL.wireframe = false;
		}

		// For the host: a prefab is not live, so it gets no messages and Find does not see it.
		public static void Prefab(GameObject prefab)
		{
			Drop(o => Under(o.transform, prefab.transform));
		}

		// Every object not kept by DontDestroyOnLoad goes, the host builds the level, and its objects wake.
		public static void Load(string level)
		{
			Drop(o => !o.transform.root.gameObject.kept);
			int first = objects.Count;
			levels[level]();
			Application.loadedLevelName = level;
			levelStart = now;
			Time.timeSinceLevelLoad = 0;
			foreach (GameObject o in objects.GetRange(first, objects.Count - first))
				if (o.transform.parent == null)
					Awaken(o);
		}

		public static void Frame()
		{
			Time.deltaTime = (float)(frameTime * Time.timeScale);
			now += frameTime * Time.timeScale;
			Time.time = (float)now;
			Time.timeSinceLevelLoad = (float)(now - levelStart);
			StartNew();
			while (fixedNow + Time.fixedDeltaTime <= now + 1e-6)
			{
				fixedNow += Time.fixedDeltaTime;
				SendAll("FixedUpdate");
				Step();
			}
			StartNew();
			SendAll("Update");
			routines.RemoveAll(r => !r.owner.gameObject.live);
			foreach (Routine routine in routines.FindAll(r => r.resume <= now + 1e-6))
			{
				routines.Remove(routine);
				Advance(routine);
			}
			foreach (Camera camera in Live<Camera>())
			{
				camera.gameObject.SendMessage("OnPreRender", null);
				camera.wireframe = GL.wireframe;
				camera.gameObject.SendMessage("OnPostRender", null);
			}
			GUI.drawn.Clear();
			SendAll("OnGUI");
			GUI.click = null;
			GUI.slide = null;
			Input.EndFrame();
			foreach (GameObject gone in doomed)
			{
				Drop(o => Under(o.transform, gone.transform));
				gone.transform.SetParent(null, false);
			}
			doomed.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		internal static void Awaken(GameObject o)
		{
			foreach (Component component in o.components.ToArray())
			{
				Send(component, "Awake");
				Send(component, "Main");
			}
			foreach (Transform child in o.transform.children.ToArray())
				Awaken(child.gameObject);
		}

		// A message is a public method found by name, given as many of the arguments as it takes; what it throws goes to the console, and the frame goes on.
		internal static void Send(Component component, string message, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(message);
			if (method == null || method.GetParameters().Length > args.Length)
				return;
			try
			{
				method.Invoke(component, args.Take(method.GetParameters().Length).ToArray());
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Advance(new Routine { owner = owner, steps = steps });
		}

		static void Advance(Routine routine)
		{
			if (!routine.steps.MoveNext())
				return;
			routine.resume = now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(routine);
		}

		static List<T> Live<T>() where T : Component
		{
			return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<T>().ToList();
		}

		static void SendAll(string message)
		{
			foreach (Component component in Live<Component>())
				Send(component, message);
		}

		static void StartNew()
		{
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
		}

		// Bodies move; then each pair of colliders that starts to overlap gets OnTriggerEnter, on both objects.
		static void Step()
		{
			foreach (Rigidbody body in Live<Rigidbody>())
				body.Step(Time.fixedDeltaTime);
			List<Collider> colliders = Live<Collider>();
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (Overlap(colliders[i].transform, colliders[j].transform))
						overlapping.Add((colliders[i], colliders[j]));
			foreach ((Collider a, Collider b) in overlapping.ToList())
				if (!touching.Contains((a, b)))
				{
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			touching = overlapping;
		}

		static bool Overlap(Transform a, Transform b)
		{
			Vector3 gap = a.position - b.position;
			Vector3 reach = (a.localScale + b.localScale) * 0.5f;
			return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
		}

		static bool Under(Transform t, Transform top)
		{
			return t != null && (t == top || Under(t.parent, top));
		}

		static void Drop(Predicate<GameObject> gone)
		{
			foreach (GameObject o in objects.FindAll(gone))
				o.live = false;
			objects.RemoveAll(gone);
		}
	}
}
