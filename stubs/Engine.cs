// Stand-in for the Unity engine's player loop and scene loading (UnityEngine.SceneManagement), with
// Time, Application, Coroutine and the yield instructions. Engine.Start and Engine.Frames are the
// stand-in's own entry for the host program, which registers its scenes with SceneManager.AddScene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static int frame;

		/// <summary> The objects of the loaded scene, active or not, and those kept through loads. </summary>
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static GameObject Find(string name) { return objects.FirstOrDefault(g => g.name == name); }

		/// <summary> An object outside the scene, for Instantiate to copy. </summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary> Starts the game as a launch does: every object goes, time runs, scene 0 loads. </summary>
		public static void Start()
		{
			foreach (var root in objects.Where(g => g.transform.parent == null).ToList()) Kill(root);
			doomed.Clear();
			invokes.Clear();
			SceneManager.pending = null;
			Time.timeScale = 1;
			Load(0);
		}

		/// <summary> Runs that many frames, each of that much real time. </summary>
		public static void Frames(int count, float seconds = 1f / 60)
		{
			for (int i = 0; i < count; i++) Frame(seconds);
		}

		static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtime += seconds;
			// Each frame sends Start and Update, then due Invoke calls, then resumes coroutines;
			// unlike Unity, no FixedUpdate or LateUpdate is ever sent.
			var live = Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in live.Where(b => !b.started && Running(b))) { b.started = true; Send(b, "Start"); }
			foreach (var b in live.Where(b => b.started && Running(b))) Send(b, "Update");
			foreach (var call in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(call);
				Send(call.owner, call.method);
			}
			foreach (var co in coroutines.ToList()) if (co.frame < frame && coroutines.Contains(co)) Resume(co);
			if (SceneManager.pending is int index)
			{
				SceneManager.pending = null;
				Load(index);
				SceneManager.operation.isDone = true;
			}
			foreach (var g in doomed.ToList()) Kill(g);
			doomed.Clear();
		}

		static bool Running(MonoBehaviour b) { return b && b.gameObject.activeInHierarchy; }

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy); }

		/// <summary>
		/// Destroys all but the kept roots and their children, then builds the scene. Awake and
		/// OnEnable wait until all its objects stand.
		/// </summary>
		static void Load(int index)
		{
			foreach (var root in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(root);
			int first = objects.Count;
			SceneManager.loaded = SceneManager.scenes[index].name;
			building = true;
			SceneManager.scenes[index].build();
			building = false;
			foreach (var root in objects.Skip(first).Where(g => g.transform.parent == null && g.activeSelf).ToList()) Switch(root, true);
		}

		internal static void Switch(GameObject go, bool on)
		{
			if (building || !go.inScene) return;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Toggle(b, on);
			foreach (var child in go.transform.children.ToList()) if (child.gameObject.activeSelf) Switch(child.gameObject, on);
		}

		internal static void Toggle(MonoBehaviour b, bool on)
		{
			if (building) return;
			if (on && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (on == b.enabledSent || on && !b.gameObject.activeInHierarchy) return;
			b.enabledSent = on;
			Send(b, on ? "OnEnable" : "OnDisable");
			if (!on) coroutines.RemoveAll(co => co.owner == b);
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			if (g.activeInHierarchy) Switch(g, false);
			Unlink(g);
			g.transform.SetParent(null);
		}

		static void Unlink(GameObject g)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>()) if (b.awoken) Send(b, "OnDestroy");
			foreach (var c in g.components) c.destroyed = true;
			g.destroyed = true;
			objects.Remove(g);
			invokes.RemoveAll(i => i.owner.gameObject == g);
			coroutines.RemoveAll(co => co.owner.gameObject == g);
			foreach (var child in g.transform.children) Unlink(child.gameObject);
		}

		internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Unlike Unity, which copies the whole hierarchy and gives the copy its own serialized
			// arrays, this copies only the root's components, shallowly: children are left out,
			// arrays and lists are shared with the original, and the Awake, Start and OnEnable
			// flags come along, so a copy of a live object gets none of those messages.
			foreach (var c in source.components.Skip(1)) copy.components.Add(c.CloneTo(copy));
			Switch(copy, true);
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
		}

		/// <summary> Calls the message on its most derived declaration, whatever its access; an exception is logged. </summary>
		internal static void Send(MonoBehaviour b, string name)
		{
			if (!messages.TryGetValue((b.GetType(), name), out var method))
			{
				for (var t = b.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(b.GetType(), name)] = method;
			}
			try { method?.Invoke(b, null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Resume(co, true);
			return co;
		}

		static void Resume(Coroutine co, bool now = false)
		{
			try
			{
				// Any other yielded value resumes on the next frame, so a yielded Coroutine or
				// IEnumerator is not waited for, unlike Unity.
				bool ready = co.wait is WaitForSeconds ? Time.time >= co.due
					: co.wait is WaitForSecondsRealtime ? Time.realtime >= co.due
					: co.wait is WaitUntil until ? until.predicate()
					: !(co.wait is AsyncOperation op) || op.isDone;
				if (!now && !ready) return;
				co.frame = frame;
				if (!co.routine.MoveNext()) { coroutines.Remove(co); return; }
				co.wait = co.routine.Current;
				co.due = co.wait is WaitForSeconds w ? Time.time + w.seconds
					: co.wait is WaitForSecondsRealtime r ? Time.realtime + r.seconds : 0;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				coroutines.Remove(co);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float due;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime
	{
		internal readonly float seconds;
		public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
	}

	public class WaitUntil
	{
		internal readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
		internal static float realtime;
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".hunting-game") : path;
			}
		}

		public static string loadedLevelName { get { return SceneManager.loaded; } }

		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return SceneManager.LoadSceneAsync(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return SceneManager.LoadSceneAsync(index); }

		/// <summary>
		/// OpenURL and Quit only log here, where a Unity player would open the link or quit.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary> The scenes in build order; a load happens at the end of the frame. </summary>
	public static class SceneManager
	{
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static string loaded;
		internal static int? pending;
		internal static AsyncOperation operation;

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		public static void LoadScene(string name) { LoadSceneAsync(name); }
		public static void LoadScene(int index) { LoadSceneAsync(index); }
		public static AsyncOperation LoadSceneAsync(string name) { return Request(scenes.FindIndex(s => s.name == name), name); }
		public static AsyncOperation LoadSceneAsync(int index) { return Request(index, index); }

		/// <summary> An unknown scene logs an error and loads nothing, as in Unity. </summary>
		static AsyncOperation Request(int index, object asked)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			pending = index;
			return operation = new AsyncOperation();
		}
	}
}
