// A stand-in for the Unity engine: objects, components, the frame loop and coroutines, with only what
// the game's scripts, the example and the tests call.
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

		static bool Alive(Object o) => !(o is null) && !(o is Component c ? c.gameObject.destroyed : o.destroyed);
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static GameObject Instantiate(GameObject original)
		{
			var copy = original.Copy(null);
			copy.name = original.name + "(Clone)";
			copy.Wake();
			return copy;
		}

		/// <summary>
		/// The object and all its children leave the scene at once here, while Unity waits until
		/// the end of the current frame.
		/// </summary>
		public static void Destroy(GameObject obj)
		{
			foreach (var t in obj.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.destroyed = true;
				GameObject.all.Remove(t.gameObject);
			}
			obj.transform.parent?.children.Remove(obj.transform);
		}

		public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;

		public static T[] FindObjectsOfType<T>() where T : Component =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static bool loading;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Of the component types passed, only RectTransform is looked for and nothing else is
		/// added, unlike Unity, which adds every listed component.
		/// </summary>
		public GameObject(string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			transform = Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			all.Add(this);
		}

		T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new() => Attach(new T());
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			!includeInactive && !activeInHierarchy ? new T[0] : components.OfType<T>()
				.Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity; turning an object on only runs
		/// Awake for behaviours not yet awoken.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Wake();
			else foreach (var b in GetComponentsInChildren<MonoBehaviour>(true)) b.StopAllCoroutines();
		}

		public void SendMessage(string method, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Call(method, value);
		}

		internal void Wake()
		{
			if (loading) return;
			foreach (var b in GetComponentsInChildren<MonoBehaviour>())
				if (!b.awoken && !b.gameObject.destroyed)
				{
					b.awoken = true;
					b.Call("Awake");
				}
		}

		// A copy of the object, its children and its components' field values, as a prefab's instance.
		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			// Fields are copied as they are, so references to objects inside the original still
			// point there, unlike Unity's Instantiate, which points them at the matching objects
			// of the copy.
			foreach (var c in components.Where(c => !(c is Transform))) copy.Attach(c.Clone());
			foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started;
		List<Coroutine> routines = new List<Coroutine>();

		// Magic methods are found by name, private ones too.
		internal void Call(string method, params object[] args)
		{
			var key = (GetType(), method);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		internal override Component Clone()
		{
			var copy = (MonoBehaviour)base.Clone();
			copy.awoken = copy.started = false;
			copy.routines = new List<Coroutine>();
			return copy;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		public void StopCoroutine(Coroutine routine) => routines.Remove(routine);
		public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(c => c.routine == routine);
		public void StopAllCoroutines() => routines.Clear();

		internal void StepCoroutines()
		{
			foreach (var c in routines.ToArray())
				if (routines.Contains(c) && Time.frameCount >= c.frame && Time.time >= c.until) Step(c);
		}

		void Step(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				routines.Remove(c);
				return;
			}
			c.frame = Time.frameCount + 1;
			// Every yield but WaitForSeconds resumes on the next frame here, WaitForEndOfFrame and
			// nested coroutines included, unlike Unity, which resumes the former in the same frame
			// and waits for the latter to end.
			c.until = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal int frame;
		internal float until;
	}

	public class WaitForEndOfFrame { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);
		public Transform root => parent == null ? this : parent.root;
	}

	public class RectTransform : Transform { }

	/// <summary>The frame loop that the example runs in the engine's place.</summary>
	public static class Engine
	{
		public static bool quit;

		static IEnumerable<MonoBehaviour> Live() => GameObject.all.ToArray().Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.enabled && b.awoken);

		static void Each(string method)
		{
			foreach (var b in Live()) if (b.started && b.gameObject.activeInHierarchy) b.Call(method);
		}

		/// <summary>One fixed step of 0.02 s times Time.timeScale; input runs where Unity handles its events.</summary>
		public static void Frame(Action input = null)
		{
			Time.frameCount++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			for (MonoBehaviour b; (b = Live().FirstOrDefault(x => !x.started)) != null; )
			{
				b.started = true;
				b.Call("Start");
			}
			input?.Invoke();
			Each("FixedUpdate");
			Each("Update");
			foreach (var b in Live()) if (b.gameObject.activeInHierarchy) b.StepCoroutines();
			Each("LateUpdate");
			Input.keysUp.Clear();
			SceneManagement.SceneManager.EndOfFrame();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static int current = -1, pending = -1;

		/// <summary>Registers a scene under the next index, as Unity's build settings would.</summary>
		public static void AddScene(string name, Action build) => scenes.Add((name, build));
		public static void LoadScene(int index) => pending = index;
		public static void LoadScene(string name) => pending = scenes.FindIndex(s => s.name == name);
		public static Scene GetActiveScene() => new Scene { name = current < 0 ? "" : scenes[current].name };

		internal static void EndOfFrame()
		{
			if (pending < 0) return;
			current = pending;
			pending = -1;
			foreach (var g in GameObject.all.ToArray()) if (!g.transform.root.gameObject.kept && !g.destroyed) Object.Destroy(g);
			GameObject.loading = true;
			scenes[current].build();
			GameObject.loading = false;
			foreach (var g in GameObject.all.ToArray()) g.Wake();
		}
	}
}
