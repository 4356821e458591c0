// Engine stand-in: the frame loop that Unity's player runs, driven by a host program (the Player, or a test).
// Not a Unity type. A host registers scenes (code that builds GameObjects), loads one, sets input, and calls Frame().
// Each frame: Start, FixedUpdate steps, Update, coroutines and Invoke, LateUpdate, OnGUI per input event then
// Repaint, deferred Destroy, pending level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		public const float FrameTime = 1f / 60f;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingLevel;
		static float fixedAccumulator;
		internal static bool creatingAsset;
		public static bool quitRequested;
		public static Action<string> log = Console.WriteLine;

		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

		public static void AddScene(string name, Action build) { scenes.RemoveAll(s => s.Key == name); scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		// Clears every object and all engine state, as a fresh start of the player.
		public static void Reset()
		{
			foreach (GameObject g in GameObject.all.ToArray()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			GameObject.all.Clear();
			coroutines.Clear(); invokes.Clear(); toDestroy.Clear(); behaviours.Clear();
			pendingLevel = null; fixedAccumulator = 0; quitRequested = false; creatingAsset = false;
			Time.ResetClock(); Input.ResetState(); GUI.ResetState(); PlayerPrefs.Reload();
			Application.loadedLevelName = "";
			ResetHooks();
		}
		static partial void ResetHooks();
		static partial void PhysicsStep();

		// Builds a prefab: the objects made in build are assets, not in the scene, until instantiated.
		public static GameObject Prefab(string name, Action<GameObject> build)
		{
			creatingAsset = true;
			try { var g = new GameObject(name); build(g); return g; }
			finally { creatingAsset = false; }
		}

		public static void LoadLevel(string name)
		{
			if (!scenes.Any(s => s.Key == name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the scene list"); return; }
			pendingLevel = name;
		}

		// Loads a scene at once (the host's start); Application.LoadLevel waits for the end of the frame.
		public static void LoadNow(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) throw new ArgumentException("no scene " + name);
			pendingLevel = null;
			foreach (GameObject g in GameObject.all.ToArray())
				if (g.transform.parent == null && !g.keepOnLoad && !g.isAsset) g.DestroyNow();
			coroutines.RemoveAll(c => c.owner.destroyed);
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoadStart = Time.time;
			scenes[index].Value();
			foreach (GameObject g in GameObject.all.ToArray())
				if (!g.destroyed && !g.isAsset && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Send(c, "OnLevelWasLoaded", index);
		}

		public static void Frame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			StartPending();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Broadcast("FixedUpdate");
				PhysicsStep();
				Time.inFixedStep = false;
				RunCoroutines(c => c.waitFor is WaitForFixedUpdate);
			}
			Broadcast("Update");
			RunInvokes();
			RunCoroutines(c => c.waitFor == null ? Time.frameCount > c.startFrame
				: c.waitFor is WaitForSeconds ? Time.time >= c.resumeTime
				: c.waitFor is Coroutine w ? w.done
				: c.waitFor is WWW www ? www.isDone
				: !(c.waitFor is WaitForFixedUpdate));
			Broadcast("LateUpdate");
			GUI.RunEvents();
			RunDestroys();
			Input.EndFrame();
			if (pendingLevel != null) LoadNow(pendingLevel);
		}

		public static void Frames(int n) { for (int i = 0; i < n && !quitRequested; i++) Frame(); }

		internal static void Added(Component c)
		{
			if (!(c is Behaviour b)) return;
			behaviours.Add(b);
			if (c.gameObject.activeInHierarchy && !c.gameObject.isAsset) Wake(b);
		}
		static void Wake(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabled && !b.destroyed) Send(b, "OnEnable");
		}
		internal static void ActivationChanged(GameObject g, bool nowActive)
		{
			if (g.isAsset) return;
			foreach (Component c in g.components.ToArray())
				if (c is Behaviour b && !c.destroyed)
				{
					if (nowActive) Wake(b);
					else if (b.enabled && b.awoken) Send(b, "OnDisable");
				}
			if (!nowActive) coroutines.RemoveAll(c => c.owner.gameObject == g);
			foreach (Transform t in g.transform.children.ToArray())
				if (t.gameObject.activeSelf) ActivationChanged(t.gameObject, nowActive);
		}

		static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.awoken && !b.gameObject.isAsset && b.gameObject.activeInHierarchy;

		static void StartPending()
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
		}

		internal static void Broadcast(string message)
		{
			behaviours.RemoveAll(b => b.destroyed);
			foreach (Behaviour b in behaviours.ToArray())
				if (b.started && Live(b)) Send(b, message);
		}
		internal static IEnumerable<Behaviour> LiveBehaviours(string message) =>
			behaviours.ToArray().Where(b => Live(b) && FindMethod(b.GetType(), message) != null);

		public static MethodInfo FindMethod(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type c = t; c != null && m == null; c = c.BaseType)
				m = c.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length == 1 ? 0 : 1).FirstOrDefault();
			return methods[(t, name)] = m;
		}

		// Calls a message by name, as Unity does: a coroutine method is started as a coroutine.
		internal static bool Invoke(object target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return false;
			var ps = m.GetParameters();
			object r;
			try { r = m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
			catch (ArgumentException e) { Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name + ": " + e.Message); return true; }
			// Any message that returns IEnumerator is started as a coroutine here, Update
			// included. Unity instead reports an error for a coroutine Update, FixedUpdate or
			// LateUpdate.
			if (r is IEnumerator e2 && target is MonoBehaviour mb) StartCoroutine(mb, e2, name);
			return true;
		}
		internal static void Send(object target, string name, object arg = null) => Invoke(target, name, arg);

		/// <summary>
		/// Unity's StartCoroutine refuses, with an error, to start on an inactive object. This
		/// method runs the first step anyway. Only the next RunCoroutines pass drops the routine,
		/// because its owner is inactive.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { routine = routine, owner = owner, methodName = name };
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}
		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { c.done = true; return; }
			object w = c.routine.Current;
			if (w is IEnumerator nested) w = StartCoroutine(c.owner, nested, null);
			c.waitFor = w;
			c.startFrame = Time.frameCount;
			if (w is WaitForSeconds s) c.resumeTime = Time.time + s.seconds;
		}
		static void RunCoroutines(Func<Coroutine, bool> ready)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}
		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && name == c.methodName) c.done = true;
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.at) continue;
				invokes.Remove(i);
				Send(i.owner, i.method);
			}
		}

		internal static void ScheduleDestroy(Object o) => toDestroy.Add(o);
		static void RunDestroys()
		{
			foreach (Object o in toDestroy.ToArray()) { toDestroy.Remove(o); if (o) o.DestroyNow(); }
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				Type t = types.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				if (t != null) return t;
			}
			return null;
		}
	}
}
