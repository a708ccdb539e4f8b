// Stand-in for Unity's player loop and static services: the frame loop the host drives, coroutines, Time, Input, Debug, Screen, Application, PlayerPrefs, SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances exactly this long, scaled by timeScale, whereas Unity's frame time
		/// follows the real clock.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		public static Action<string> Log = Console.WriteLine;
		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> SceneBuilder;
		public static string CurrentScene;
		public static readonly List<string> Errors = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Timer> timers = new List<Timer>();
		private static readonly List<Object> toDestroy = new List<Object>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		private static bool loading;
		private static string pendingScene;
		private static float fixedAccumulator;

		internal sealed class Timer
		{
			public float time;
			public Action action;
		}

		public static IEnumerable<GameObject> Objects => objects.ToList();

		internal static IEnumerable<Component> Components() => objects.ToList().SelectMany(o => o.components.ToList()).Where(c => !c.destroyed);

		private static IEnumerable<MonoBehaviour> Live() => Components().OfType<MonoBehaviour>().Where(m => m.isActiveAndEnabled);

		/// <summary>Clears the scene, time, input and the PlayerPrefs cache.</summary>
		public static void Reset()
		{
			foreach (var o in objects.ToList()) o.DestroyNow();
			objects.Clear();
			coroutines.Clear();
			timers.Clear();
			toDestroy.Clear();
			Errors.Clear();
			DG.Tweening.DOTween.KillAll();
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			Animator.Clear();
			PlayerPrefs.Unload();
			pendingScene = null;
			CurrentScene = null;
			fixedAccumulator = 0f;
		}

		/// <summary>Destroys the current objects and builds the named scene through the host.</summary>
		public static void LoadScene(string name)
		{
			foreach (var o in objects.ToList()) o.DestroyNow();
			coroutines.Clear();
			timers.Clear();
			DG.Tweening.DOTween.KillAll();
			Physics.Reset();
			Animator.Clear();
			CurrentScene = name;
			Log("[scene] " + name);
			loading = true;
			try { SceneBuilder?.Invoke(name); }
			finally { loading = false; }
			foreach (var o in objects.ToList())
				if (o.activeInHierarchy && o.transform.parent == null) ActiveChanged(o, true);
		}

		internal static void RequestScene(string name) => pendingScene = name;

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void Frame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			foreach (var mb in Live().Where(m => !m.started).ToList())
			{
				if (mb.started || !mb.isActiveAndEnabled) continue;
				mb.started = true;
				var m = FindMethod(mb.GetType(), "Start", 0);
				if (m == null) continue;
				var result = Call(mb, m, null);
				if (result is IEnumerator e) mb.StartCoroutine(e);
			}
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				foreach (var mb in Live().ToList()) Send(mb, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
				Resume(Coroutine.Wait.FixedUpdate);
			}
			if (Input.GetMouseButtonDown(0)) Physics.MouseDown();
			foreach (var mb in Live().ToList()) Send(mb, "Update");
			Resume(Coroutine.Wait.Frame);
			foreach (var t in timers.Where(t => t.time <= Time.time).ToList())
			{
				timers.Remove(t);
				try { t.action(); }
				catch (Exception e) { Fail("timer", e); }
			}
			DG.Tweening.DOTween.ManualUpdate(Time.deltaTime, Time.unscaledDeltaTime);
			Animator.Tick();
			foreach (var mb in Live().ToList()) Send(mb, "LateUpdate");
			Resume(Coroutine.Wait.EndOfFrame);
			foreach (var o in toDestroy.ToList()) o.DestroyNow();
			toDestroy.Clear();
			PlayerPrefs.Flush();
			if (pendingScene != null)
			{
				var name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		private static void Resume(Coroutine.Wait phase)
		{
			foreach (var co in coroutines.ToList())
				if (!co.done && co.Ready(phase)) co.Step();
			coroutines.RemoveAll(c => c.done);
		}

		public static void Quit()
		{
			foreach (var mb in Components().OfType<MonoBehaviour>().ToList()) Send(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		internal static void After(float seconds, Action action) => timers.Add(new Timer { time = Time.time + seconds, action = action });

		internal static void DestroyAtEndOfFrame(Object o) => toDestroy.Add(o);

		internal static void Added(MonoBehaviour mb)
		{
			if (!loading && mb.gameObject.activeInHierarchy) Wake(mb);
		}

		private static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
		}

		/// <summary>Runs the messages of an object whose active-in-hierarchy state changed, and of its active children.</summary>
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (loading) return;
			var list = new List<MonoBehaviour>();
			Gather(go, list);
			foreach (var mb in list)
			{
				if (mb.destroyed) continue;
				if (nowActive) Wake(mb);
				else
				{
					if (mb.enabled && mb.awoken) Send(mb, "OnDisable");
					foreach (var co in coroutines.Where(c => c.owner == mb).ToList()) co.Stop();
				}
			}
		}

		private static void Gather(GameObject go, List<MonoBehaviour> list)
		{
			list.AddRange(go.components.OfType<MonoBehaviour>());
			foreach (var child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) Gather(child.gameObject, list);
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out var found)) return found;
			MethodInfo m = null;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = m;
		}

		internal static void Send(MonoBehaviour mb, string message, object arg = null)
		{
			var m = FindMethod(mb.GetType(), message, arg == null ? 0 : 1);
			if (m != null) Call(mb, m, arg == null ? null : new[] { arg });
		}

		/// <summary>Sends a message to every script on the object, as Unity's SendMessage does.</summary>
		public static void SendToObject(GameObject go, string message, object arg = null)
		{
			// Logs nothing when no script has the method, unlike Unity's SendMessage with its
			// default options.
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
				if (mb.isActiveAndEnabled || message == "OnMouseDown") Send(mb, message, arg);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Fail(m.DeclaringType.Name + "." + m.Name, e.InnerException); }
			return null;
		}

		internal static void Fail(string where, Exception e)
		{
			var line = "[exception] " + where + ": " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Errors.Add(line);
			Log(line);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public class WaitUntil : YieldInstruction
	{
		internal readonly Func<bool> predicate;

		public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait
		{
			Frame,
			FixedUpdate,
			EndOfFrame
		}

		internal readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		internal bool done;
		private Wait phase;
		private int yieldFrame;
		private float until;
		private Coroutine child;
		private Func<bool> condition;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Runs(IEnumerator e) => ReferenceEquals(routine, e);

		internal void Stop() => done = true;

		internal bool Ready(Wait now)
		{
			if (now != phase) return false;
			if (phase == Wait.Frame && Time.frameCount <= yieldFrame) return false;
			if (child != null && !child.done) return false;
			if (Time.time < until) return false;
			return condition == null || condition();
		}

		internal void Step()
		{
			child = null;
			condition = null;
			until = 0f;
			phase = Wait.Frame;
			yieldFrame = Time.frameCount;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e)
			{
				Engine.Fail(owner.GetType().Name + " coroutine", e);
				more = false;
			}
			if (!more)
			{
				done = true;
				return;
			}
			switch (routine.Current)
			{
				case WaitForSeconds w:
					until = Time.time + w.seconds;
					break;
				case WaitForEndOfFrame _:
					phase = Wait.EndOfFrame;
					yieldFrame = -1;
					break;
				case WaitForFixedUpdate _:
					phase = Wait.FixedUpdate;
					break;
				case WaitUntil w:
					condition = w.predicate;
					break;
				case Coroutine c:
					child = c;
					break;
				case IEnumerator e:
					child = owner.StartCoroutine(e);
					break;
			}
		}
	}

	public static class Time
	{
		private static float scale = 1f;
		internal static bool inFixedStep;

		/// <summary>
		/// Keeps the frame's value during FixedUpdate, whereas Unity's time there returns the
		/// fixed-step time.
		/// </summary>
		public static float time { get; private set; }

		public static float unscaledTime { get; private set; }

		public static int frameCount { get; private set; }

		public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float deltaTime => inFixedStep ? fixedDeltaTime : Engine.FrameTime * scale;

		public static float unscaledDeltaTime => Engine.FrameTime;

		internal static void BeginFrame()
		{
			frameCount++;
			time += Engine.FrameTime * scale;
			unscaledTime += Engine.FrameTime;
		}

		internal static void Reset()
		{
			time = unscaledTime = 0f;
			frameCount = 0;
			scale = 1f;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");

		public static void LogError(object message) => Engine.Log("[error] " + message);
	}

	/// <summary>Input fed by the host: one mouse pointer and keys.</summary>
	public static class Input
	{
		private static bool held, queuedDown, queuedUp;
		private static int downFrame = -1, upFrame = -1;
		private static Vector3 position, queuedPosition;
		private static readonly List<KeyCode> queuedKeys = new List<KeyCode>();
		private static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int>();

		public static void Press(Vector2 p)
		{
			queuedPosition = p;
			queuedDown = true;
		}

		public static void Move(Vector2 p) => queuedPosition = p;

		public static void Release() => queuedUp = true;

		public static void Key(KeyCode key) => queuedKeys.Add(key);

		internal static void Reset()
		{
			held = queuedDown = queuedUp = false;
			downFrame = upFrame = -1;
			queuedKeys.Clear();
			keyFrames.Clear();
		}

		internal static void BeginFrame()
		{
			position = queuedPosition;
			if (queuedDown)
			{
				held = true;
				downFrame = Time.frameCount;
				queuedDown = false;
			}
			else if (queuedUp && held)
			{
				held = false;
				upFrame = Time.frameCount;
				queuedUp = false;
			}
			foreach (var k in queuedKeys) keyFrames[k] = Time.frameCount;
			queuedKeys.Clear();
		}

		public static Vector3 mousePosition => position;

		/// <summary>
		/// Only button 0 exists; other buttons always read false, unlike Unity's right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;

		public static bool GetMouseButtonDown(int button) => button == 0 && downFrame == Time.frameCount;

		public static bool GetMouseButtonUp(int button) => button == 0 && upFrame == Time.frameCount;

		public static bool GetKeyDown(KeyCode key) => keyFrames.TryGetValue(key, out int f) && f == Time.frameCount;
	}

	public enum KeyCode
	{
		/// <summary>
		/// Numeric values differ from Unity's (there Backspace is 8 and A is 97); only the names
		/// carry over.
		/// </summary>
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0, Mouse1
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed unless the host sets them; Unity reports the real screen and makes these
		/// read-only.
		/// </summary>
		public static int width { get; set; } = 1080;

		public static int height { get; set; } = 1920;
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

		/// <summary>
		/// Unity derives this path from the company and product names; here an environment variable
		/// can redirect it.
		/// </summary>
		public static string persistentDataPath => Environment.GetEnvironmentVariable("GAME_DATA_DIR") is string dir && dir.Length > 0
			? dir
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "partygame");
	}

	/// <summary>A typed key-value store saved to a file under Application.persistentDataPath: changes are written once at the end of the frame.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;
		/// <summary>The file the values were read from, and are saved to.</summary>
		private static string path;
		private static bool dirty;

		private static string File => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				path = File;
				if (!System.IO.File.Exists(path)) return values;
				foreach (var line in System.IO.File.ReadAllLines(path))
				{
					var p = line.Split('\t');
					if (p.Length < 3) continue;
					string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
					values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
				}
				return values;
			}
		}

		internal static void Unload()
		{
			Flush();
			values = null;
		}

		internal static void Flush()
		{
			if (dirty) Save();
		}

		public static void Save()
		{
			var all = Values;
			dirty = false;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			System.IO.File.WriteAllLines(path, all.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
				+ Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		private static void Set(string key, object value)
		{
			Values[key] = value;
			dirty = true;
		}

		private static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);

		public static void SetFloat(string key, float value) => Set(key, value);

		public static void SetString(string key, string value) => Set(key, value ?? "");

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);

		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);

		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

		public static bool HasKey(string key) => Values.ContainsKey(key);

		public static void DeleteKey(string key)
		{
			dirty |= Values.Remove(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			dirty = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>As in Unity, the new scene replaces the current one at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
	}
}
