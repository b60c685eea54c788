// Stands in for the Unity engine (written from the scripts' calls, not Unity's code): the frame
// loop, scenes, time and input. Engine is the host's part that drives them, not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Scene names in build order, and the code that builds each scene's objects.</summary>
		public static List<string> scenes = new List<string>();
		public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static string activeScene = "";
		internal static bool loading;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static List<(MonoBehaviour owner, float due, Action act)> timers = new List<(MonoBehaviour, float, Action)>();

		/// <summary>An object kept out of the frame loop, as Unity's assets are; its copies are live.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name) { asset = true };
		}

		/// <summary>Held down for the next frame.</summary>
		public static void Press(KeyCode key) { keys.Add(key); }

		/// <summary>Forgets every object, scene and timer, with no messages.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			objects.Clear(); timers.Clear(); keys.Clear(); scenes.Clear(); builders.Clear();
			activeScene = ""; quit = false; Time.time = 0;
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (Runs(b) && !b.started) { b.started = true; Send(b, "Start"); }
			Each("FixedUpdate");
			Physics2D.Step();
			Each("Update");
			foreach (var t in timers.Where(t => t.due <= Time.time).ToList())
			{
				timers.Remove(t);
				if (t.owner) t.act();
			}
			Each("LateUpdate");
			keys.Clear();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		internal static IEnumerable<GameObject> Scene()
		{
			return objects.Where(g => g.inScene && g.activeInHierarchy).ToList();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Runs(MonoBehaviour b) { return b && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Runs(b) && b.started) Send(b, message);
		}

		/// <summary>Calls the script's method of that exact name, private or public, if it has one.</summary>
		internal static object Send(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Message(GameObject g, string name, object arg)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (b) Send(b, name, arg);
		}

		internal static void Later(MonoBehaviour owner, float delay, Action act)
		{
			timers.Add((owner, Time.time + delay, act));
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				Later(owner, routine.Current is WaitForSeconds w ? w.seconds : 0, () => Resume(owner, routine));
		}

		internal static void Load(string name)
		{
			foreach (GameObject g in objects.Where(g => !g.transform.parent && !g.kept).ToList()) g.Kill();
			activeScene = name;
			if (!builders.TryGetValue(name, out Action build)) return;
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject g in objects.Where(g => !g.transform.parent).ToList()) g.Wake();
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Application
	{
		/// <summary>The folder that the host's part sets.</summary>
		public static string persistentDataPath = ".";
		public static int loadedLevel { get { return Engine.scenes.IndexOf(Engine.activeScene); } }

		public static void LoadLevel(string name) { Engine.Load(name); }
		public static void LoadLevel(int index) { Engine.Load(Engine.scenes[index]); }

		public static void Quit()
		{
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (b.awoken) Engine.Send(b, "OnApplicationQuit");
			Engine.quit = true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}
