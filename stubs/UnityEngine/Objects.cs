// Engine stand-in: Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform,
// ScriptableObject) with messages sent by reflection and coroutines. The frame loop is in EngineHost.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		internal bool destroyed;
		public virtual string name { get; set; }
		public HideFlags hideFlags;

		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static void Destroy(Object o) { if (o) EngineHost.ScheduleDestroy(o); }
		public static void DestroyImmediate(Object o) { if (o) o.DestroyNow(); }
		/// <summary>
		/// A component argument throws InvalidCastException in this stub, unlike Unity, which keeps
		/// the component's object across loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).transform.root.gameObject.keepOnLoad = true;
		internal virtual void DestroyNow() { destroyed = true; }

		/// <summary>
		/// Only GameObjects can be copied here, and a component, ScriptableObject or other Object
		/// throws InvalidCastException. Unity clones those too and, for a component, returns the
		/// matching component on the copy.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject o = ((GameObject)original).Clone();
			o.transform.position = position; o.transform.rotation = rotation;
			return o;
		}
		public static Object Instantiate(Object original) => ((GameObject)original).Clone();
		internal static IEnumerable<FieldInfo> AllFields(Type t)
		{
			for (; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type t)
		{
			var list = new List<Object>();
			foreach (GameObject g in GameObject.all.ToArray())
			{
				if (!g.activeInHierarchy || g.isAsset) continue;
				if (t.IsInstanceOfType(g)) list.Add(g);
				foreach (Component c in g.components)
					if (t.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) list.Add(c);
			}
			var arr = (Object[])Array.CreateInstance(t, list.Count);
			for (int i = 0; i < list.Count; i++) arr[i] = list[i];
			return arr;
		}
	}

	[Flags] public enum HideFlags { HideAndDontSave = 13 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed partial class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true, keepOnLoad, isAsset;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			isAsset = EngineHost.creatingAsset;
			all.Add(this);
			transform = (Transform)AddRaw(typeof(Transform));
			foreach (Type t in types) AddComponent(t);
		}

		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) EngineHost.ActivationChanged(this, !was);
		}
		public void SetActiveRecursively(bool value)
		{
			foreach (Transform c in transform.children.ToArray()) c.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		Component AddRaw(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.gameObjectValue = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string typeName) => AddComponent(EngineHost.FindType(typeName));
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = AddRaw(t);
			EngineHost.Added(c);
			return c;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
		public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
		public Component[] GetComponents(Type t) => components.Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToArray();
		public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Light light => GetComponent<Light>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public void SendMessage(string method, object value) => SendMessage(method, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) any |= EngineHost.Invoke(c, method, value);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		/// <summary>
		/// The options argument is ignored here, so a message that nothing receives never logs an
		/// error, unlike Unity, which logs one when RequireReceiver is passed.
		/// </summary>
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (Transform t in transform.children.ToArray())
				if (t.gameObject.activeInHierarchy) t.gameObject.BroadcastMessage(method, value, SendMessageOptions.DontRequireReceiver);
			SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}
		/// <summary>
		/// The options argument is ignored here too, so nothing is logged when no component
		/// receives the message, unlike Unity with RequireReceiver.
		/// </summary>
		public void SendMessageUpwards(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject g in all)
			{
				if (g.destroyed || g.isAsset || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
				if (ok) return g;
			}
			return null;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform c in transform.children.ToArray()) c.gameObject.DestroyNow();
			if (activeInHierarchy) EngineHost.ActivationChanged(this, false);
			foreach (Component c in components.ToArray()) { EngineHost.Send(c, "OnDestroy"); c.destroyed = true; }
			transform.SetParentRaw(null);
			destroyed = true;
			all.Remove(this);
		}

		// Unity's Instantiate: copies the hierarchy and its components, and points references inside it at the copies.
		internal GameObject Clone()
		{
			var map = new Dictionary<Object, Object>();
			bool wasAsset = EngineHost.creatingAsset;
			EngineHost.creatingAsset = false;
			GameObject copy = CloneTree(map, null);
			EngineHost.creatingAsset = wasAsset;
			copy.name = name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component src && !(src is Transform))
					foreach (FieldInfo f in AllFields(src.GetType()))
						if (f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(Object))
							f.SetValue(pair.Value, Remap(f.GetValue(src), map));
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) EngineHost.Added(c);
			return copy;
		}
		GameObject CloneTree(Dictionary<Object, Object> map, Transform parent)
		{
			var g = new GameObject(name) { tag = tag, layer = layer, activeSelfValue = activeSelfValue };
			map[this] = g;
			map[transform] = g.transform;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			g.transform.localScale = transform.localScale;
			if (parent != null) g.transform.SetParentRaw(parent);
			foreach (Component c in components)
				if (!(c is Transform) && !c.destroyed) map[c] = g.AddRaw(c.GetType());
			foreach (Transform child in transform.children) child.gameObject.CloneTree(map, g.transform);
			return g;
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(Remap(r.GetValue(i), map), i);
				return r;
			}
			if (v is ICloneable c && !(v is string)) return c.Clone();
			return v;
		}
	}

	public partial class Component : Object
	{
		internal GameObject gameObjectValue;
		public GameObject gameObject => gameObjectValue;
		public Transform transform => gameObjectValue?.transform;
		public override string name { get => gameObjectValue?.name; set { if (gameObjectValue != null) gameObjectValue.name = value; } }
		/// <summary>
		/// A tag that is not defined simply compares unequal here, unlike Unity, which logs an
		/// error for it.
		/// </summary>
		public bool CompareTag(string t) => gameObject.tag == t;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type t) => gameObject.GetComponent(t);
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(m, v, o);
		public void BroadcastMessage(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => gameObject.BroadcastMessage(m, v, o);
		public void SendMessageUpwards(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) => gameObject.SendMessageUpwards(m, v, o);
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public ParticleSystem particleSystem => gameObject.particleSystem;

		internal override void DestroyNow()
		{
			if (destroyed) return;
			// Destroying a Transform here destroys its whole object, unlike Unity, which refuses
			// to destroy a Transform and logs an error.
			if (this is Transform) { gameObject.DestroyNow(); return; }
			if (this is Behaviour b && b.enabled && gameObject.activeInHierarchy && b.awoken) EngineHost.Send(this, "OnDisable");
			EngineHost.Send(this, "OnDestroy");
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public partial class Behaviour : Component
	{
		bool enabledValue = true;
		internal bool awoken, started;
		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (awoken && gameObject.activeInHierarchy) EngineHost.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public partial class YieldInstruction { }
	public sealed partial class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed partial class WaitForFixedUpdate : YieldInstruction { }
	public sealed partial class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal object waitFor;
		internal float resumeTime;
		internal int startFrame;
		internal bool done;
	}

	public partial class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = EngineHost.FindMethod(GetType(), methodName);
			object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return r is IEnumerator e ? EngineHost.StartCoroutine(this, e, methodName) : null;
		}
		public void StopCoroutine(string methodName) => EngineHost.StopCoroutines(this, methodName);

		public void Invoke(string methodName, float time) =>
			EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, at = Time.time + time });
	}

	public partial class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
		/// <summary>
		/// Only OnEnable is sent here, while Unity also calls Awake on a new ScriptableObject
		/// before OnEnable.
		/// </summary>
		public static ScriptableObject CreateInstance(Type t) { var s = (ScriptableObject)Activator.CreateInstance(t, true); EngineHost.Send(s, "OnEnable"); return s; }
	}

	public partial class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentValue;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentValue;
			set
			{
				Vector3 pos = position; Quaternion rot = rotation;
				bool was = gameObject.activeInHierarchy;
				SetParentRaw(value);
				position = pos; rotation = rot;
				if (was != gameObject.activeInHierarchy) EngineHost.ActivationChanged(gameObject, !was);
			}
		}
		internal void SetParentRaw(Transform p)
		{
			parentValue?.children.Remove(this);
			parentValue = p;
			p?.children.Add(this);
		}
		public Transform root { get { Transform t = this; while (t.parentValue != null) t = t.parentValue; return t; } }
		public int childCount => children.Count;
		public int GetChildCount() => children.Count;
		public Transform GetChild(int i) => children[i];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
		/// <summary>
		/// Only direct children are matched, by exact name, unlike Unity, where a name containing
		/// slashes is followed as a path down the hierarchy.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
		public Transform FindChild(string name) => Find(name);

		public Vector3 position
		{
			get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
			set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
			set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
		public Vector3 InverseTransformDirection(float x, float y, float z) => InverseTransformDirection(new Vector3(x, y, z));

		public void Translate(Vector3 t) => position += TransformDirection(t);
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void LookAt(Transform target) { if ((target.position - position).sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(target.position - position); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false)
		{
			var list = new List<Component>();
			Collect(t, includeInactive, list);
			return list.ToArray();
		}
		void Collect(Type t, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !gameObject.activeInHierarchy) return;
			list.AddRange(gameObject.GetComponents(t));
			foreach (Transform c in children) c.Collect(t, includeInactive, list);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type t) { m_Type0 = t; }
	}
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
}
