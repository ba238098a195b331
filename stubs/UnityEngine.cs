// Stand-in for the Unity engine (UnityEngine): objects, components, messages, Invoke, coroutines,
// scenes and frames, as the game's scripts rely on them. Engine holds the hooks a host drives it by.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public static bool operator ==(Object a, Object b) { bool la = a, lb = b; return la && lb ? ReferenceEquals(a, b) : la == lb; }
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Gives the bare name, whereas Unity's ToString adds the object's type in parentheses
		/// after it.
		/// </summary>
		public override string ToString() => name;

		public static void Destroy(Object obj)
		{
			// Objects and components are removed at once here, whereas Unity waits until after the
			// current frame's Update loop. A component destroyed on its own gets no OnDestroy
			// call, unlike a MonoBehaviour destroyed in Unity.
			if (obj is GameObject g) g.Kill();
			else if (obj is Component c && c) { c.destroyed = true; c.gameObject.components.Remove(c); Engine.Drop(); }
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// This stub climbs to the root and keeps the whole hierarchy even when given a child.
			// Unity accepts only root objects or components on root objects.
			Transform t = ((target as Component)?.gameObject ?? (GameObject)target).transform;
			while (t.parent) t = t.parent;
			t.gameObject.keep = true;
		}

		/// <summary>
		/// Only a GameObject can be copied: a component passed as the original fails its cast here.
		/// Unity instead clones that component's object and returns the matching component of the
		/// copy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Engine.Clone((GameObject)(Object)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Activate(copy);
			return (T)(Object)copy;
		}

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, keep, live;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Add(this);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (!live || Engine.building > 0) return;
			if (!was && activeInHierarchy) Engine.Activate(this);
			else if (was && !activeInHierarchy) Engine.Deactivate(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (live && Engine.building == 0 && activeInHierarchy) Engine.Wake(this);
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// A method name that no behaviour declares is skipped silently. Unity's default option
		/// logs an error when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}

		internal void Kill()
		{
			if (destroyed) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) if (b.awoken) Engine.Call(b, "OnDestroy");
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform t in transform.children.ToList()) t.gameObject.Kill();
			transform.parent = null;
			Engine.objects.Remove(this);
			Engine.Drop();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, on;

		public void Invoke(string methodName, float time) => Engine.Schedule(this, time, false, () => Engine.Call(this, methodName));

		/// <summary>
		/// Returns nothing, unlike Unity's Coroutine handle. On an inactive object the routine is
		/// dropped without a word, where Unity logs an error.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;
		Quaternion mRotation = Quaternion.identity;
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		// Children are not placed relative to their parents: a local position is the position.
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion rotation { get => mRotation; set => mRotation = value; }
		public Vector3 eulerAngles { get => mRotation.eulerAngles; set => mRotation = Quaternion.Euler(value); }

		public Transform parent
		{
			get => mParent;
			set { mParent?.children.Remove(this); mParent = value; value?.children.Add(this); }
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		/// <summary>
		/// Applies only this transform's own position, rotation and scale, with no parent taken
		/// into account, unlike Unity.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => position + mRotation * Vector3.Scale(localScale, p);
		public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => mRotation = Quaternion.LookRotation(worldPosition - position);

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) =>
			mRotation = relativeTo == Space.Self ? mRotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * mRotation;
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			mRotation = q * mRotation;
		}
	}

	public enum Space { World, Self }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	// The hooks a host drives the engine by: scenes to build by name, frames to run, the objects alive.
	public static class Engine
	{
		class Job { internal MonoBehaviour owner; internal double at; internal int frame; internal bool routine; internal Action run; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Job> jobs = new List<Job>();
		static readonly List<GameObject> born = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int building, frame;
		internal static double now;
		internal static string pending;
		internal static int pendingFrame;
		internal static AsyncOperation pendingOp;

		public static string Scene { get; private set; }
		public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

		public static void AddScene(string name, Action build) => scenes[name] = build;

		// Builds objects as a scene file would: Awake and OnEnable wait until all of them are made.
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building > 0) return;
			List<GameObject> made = born.ToList();
			born.Clear();
			foreach (GameObject o in made)
				if (o.live && o.activeInHierarchy) Wake(o);
		}

		// Takes a built object out of the scene as a prefab: a template that Instantiate copies.
		public static void Prefab(GameObject o)
		{
			foreach (Transform t in o.transform) Prefab(t.gameObject);
			o.live = false;
			objects.Remove(o);
		}

		public static void Frame(float deltaTime)
		{
			frame++;
			if (pending != null && frame > pendingFrame) Load();
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Starts();
			foreach (MonoBehaviour b in Running()) if (b.started) Call(b, "Update");
			foreach (Job j in jobs.ToList())
				if (jobs.Contains(j) && j.frame < frame && now >= j.at - 1e-4) { jobs.Remove(j); j.run(); }
			foreach (MonoBehaviour b in Running()) if (b.started) Call(b, "LateUpdate");
			Input.EndFrame();
		}

		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) o.Kill();
			jobs.Clear(); born.Clear(); scenes.Clear();
			pending = null; pendingOp = null; Scene = null;
			now = 0; frame = 0;
			Input.SetMouse(false, Vector3.zero);
			Input.EndFrame();
		}

		static void Load()
		{
			string name = pending;
			pending = null;
			foreach (GameObject o in objects.ToList()) if (o.transform.parent == null && !o.keep) o.Kill();
			if (pendingOp != null) pendingOp.progress = 0.9f;
			pendingOp = null;
			Scene = name;
			if (scenes.TryGetValue(name, out Action build)) Build(build);
			else Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered.");
		}

		static List<MonoBehaviour> Running() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.on).ToList();

		static void Starts()
		{
			for (List<MonoBehaviour> next; (next = Running().Where(b => !b.started).ToList()).Count > 0;)
				foreach (MonoBehaviour b in next)
					if (b && !b.started) { b.started = true; Call(b, "Start"); }
		}

		internal static void Add(GameObject o)
		{
			o.live = true;
			objects.Add(o);
			if (building > 0) born.Add(o);
		}

		// Awake once, then OnEnable, for one object that is active in the hierarchy.
		internal static void Wake(GameObject o)
		{
			foreach (Component c in o.components.ToList())
			{
				if (c is ParticleSystem p && !p.playing) { p.playing = true; p.started = now; }
				if (c is not MonoBehaviour b || !b || !o.activeInHierarchy) continue;
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
				if (b.enabled && !b.on && b) { b.on = true; Call(b, "OnEnable"); }
			}
		}

		internal static void Activate(GameObject o)
		{
			if (!o.live || !o.activeInHierarchy) return;
			Wake(o);
			foreach (Transform t in o.transform) Activate(t.gameObject);
		}

		internal static void Deactivate(GameObject o)
		{
			foreach (Component c in o.components)
			{
				if (c is MonoBehaviour b) b.on = false;
				if (c is ParticleSystem p) p.playing = false;
			}
			foreach (Transform t in o.transform) Deactivate(t.gameObject);
			Drop();
		}

		// Coroutines end with their behaviour's object; an Invoke ends only when it is destroyed.
		internal static void Drop() => jobs.RemoveAll(j => !j.owner || (j.routine && !j.owner.gameObject.activeInHierarchy));

		internal static void Schedule(MonoBehaviour owner, double delay, bool routine, Action run) =>
			jobs.Add(new Job { owner = owner, at = now + delay, frame = frame, routine = routine, run = run });

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner || !owner.gameObject.activeInHierarchy) return;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Report(e); return; }
			if (more) Schedule(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, true, () => Step(owner, routine));
		}

		internal static object Call(MonoBehaviour target, string name, object value = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				methods[(type, name)] = m;
			}
			if (m == null || !target) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value is IConvertible && ps[0].ParameterType.IsPrimitive ? Convert.ChangeType(value, ps[0].ParameterType) : value };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n').FirstOrDefault());

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : "")) { tag = original.tag };
			copy.transform.parent = parent;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip(1))
			{
				Component k = c.Copy();
				k.gameObject = copy;
				if (k is MonoBehaviour b) { b.awoken = b.started = b.on = false; }
				if (k is ParticleSystem p) p.playing = false;
				copy.components.Add(k);
			}
			foreach (Transform t in original.transform) Clone(t.gameObject, copy.transform).self = t.gameObject.self;
			return copy;
		}
	}
}
