// Stand-in for Unity 4's player loop and its static services (Application, Time, Input, Screen,
// PlayerPrefs, Debug, Random, Mathf and the coroutine waits). Not Unity: Engine is what the host
// (example/) calls to give the scene list, load a scene, run frames and hold a key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int until;
		}

		// The scene list of the build: index, name and the code that builds the scene.
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static KeyCode heldKey = KeyCode.None;
		public static bool quit;
		// How many scenes have loaded; a host can run a frame more to show a new scene started.
		public static int loads;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static int nextLevel = -1;
		internal static AsyncOperation loading;
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;

		// Loads a scene at once: the old scene's objects go, the new ones are built, then they wake.
		public static void LoadLevel(int index)
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			destroying.Clear();
			routines.Clear();
			nextLevel = -1;
			loading = null;
			quit = false;
			loads++;
			Application.loadedLevel = index;
			building = true;
			scenes[index].Value();
			building = false;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) Refresh(go);
		}

		// An object outside the scene, as a prefab asset is: it gets no messages and Find misses it.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.inScene = false;
			objects.Remove(go);
			return go;
		}

		public static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.running && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			Each("FixedUpdate");
			Each("Update");
			Resume(false);
			Each("OnGUI");
			Resume(true);
			foreach (GameObject go in destroying.ToArray()) Remove(go);
			destroying.Clear();
			if (loading != null && loading.allowSceneActivation)
			{
				loading.isDone = true;
				nextLevel = loading.level;
			}
			Time.frameCount++;
			heldKey = KeyCode.None;
			if (nextLevel >= 0) LoadLevel(nextLevel);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Mathf.FloorToInt(seconds / Time.deltaTime + 0.5f) && !quit; i++) Frame();
		}

		// Wakes and enables, or disables, the behaviours of an object and its children as their state asks.
		internal static void Refresh(GameObject go)
		{
			if (building || !go.inScene || go.destroyed) return;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
			{
				if (go.activeInHierarchy && !b.awake)
				{
					b.awake = true;
					Send(b, "Awake");
				}
				bool run = go.activeInHierarchy && b.enabled;
				if (run != b.running)
				{
					b.running = run;
					Send(b, run ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform) Refresh(child.gameObject);
		}

		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext()) return;
			r.wait = r.body.Current;
			// The frame it is due on: a wait of seconds counts whole time steps, anything else is one.
			r.until = Time.frameCount + (r.wait is WaitForSeconds ? (int)Math.Ceiling(((WaitForSeconds)r.wait).seconds / Time.deltaTime - 0.001) : 1);
			routines.Add(r);
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				bool due = r.wait is WaitForEndOfFrame ? endOfFrame : !endOfFrame && Time.frameCount >= r.until;
				if (!due) continue;
				routines.Remove(r);
				if (r.owner.gameObject.activeInHierarchy && !r.owner.gameObject.destroyed) Step(r);
			}
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) b.running = false;
			if (go.transform.parent != null) go.transform.parent = null;
			foreach (Transform child in go.transform) Remove(child.gameObject);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.running && b.started && !b.gameObject.destroyed) Send(b, message);
		}

		static void Send(MonoBehaviour b, string message)
		{
			string key = b.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public enum RuntimePlatform { Android }

	public enum KeyCode { None, Escape }

	public enum TextureFormat { RGB24 }

	public static class Application
	{
		// The game's device, so that the scripts' back-key code runs.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.scenes[loadedLevel].Key; } }

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PizzaAR");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// Loads at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.nextLevel = index;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.loading = new AsyncOperation();
			Engine.loading.level = Engine.scenes.FindIndex(s => s.Key == name);
			return Engine.loading;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public class AsyncOperation
	{
		internal int level;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Engine.heldKey == key;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	// Ints by key, kept as "key=value" lines in a file under persistentDataPath.
	public static class PlayerPrefs
	{
		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					prefs[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
			return prefs;
		}

		static void Write(Dictionary<string, int> prefs)
		{
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key)
		{
			int value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			Write(prefs);
		}

		public static void DeleteKey(string key)
		{
			Dictionary<string, int> prefs = Read();
			prefs.Remove(key);
			Write(prefs);
		}

		public static void DeleteAll()
		{
			File.Delete(file);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Diagnostics.Trace.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame { }

	public class WaitForFixedUpdate { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
