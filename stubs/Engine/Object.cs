// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// Plain: what the game's scripts call, with Unity's documented behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		string m_name;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// Only the name is returned; Unity's Object.ToString also appends the type in brackets, as
		/// in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			if (obj) Engine.s_toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_keep;
		internal bool m_template;
		string m_tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			m_template = Engine.s_buildingPrefab;
			AddComponentInternal(new Transform());
			if (!m_template) Engine.s_objects.Add(this);
		}

		public Transform transform { get { return (Transform)m_components[0]; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return m_tag; }
			// Any string is accepted here; Unity throws for a tag that is not defined in the
			// project's tag list.
			set { m_tag = value; }
		}

		/// <summary>Unity 4's active: the object's own flag.</summary>
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get { return m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			var before = AllInHierarchy().Where(g => g.activeInHierarchy).ToList();
			m_activeSelf = value;
			Engine.ActivationChanged(before, AllInHierarchy());
		}

		public void SetActiveRecursively(bool state)
		{
			var all = AllInHierarchy();
			var before = all.Where(g => g.activeInHierarchy).ToList();
			foreach (var g in all) g.m_activeSelf = state;
			Engine.ActivationChanged(before, all);
		}

		internal List<GameObject> AllInHierarchy()
		{
			var list = new List<GameObject> { this };
			for (int i = 0; i < list.Count; i++)
				foreach (var child in list[i].transform.m_children) list.Add(child.gameObject);
			return list;
		}

		internal bool inScene { get { return !m_template && !m_destroyed; } }

		public Component GetComponent(Type type)
		{
			foreach (var c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>The component of the script class of that name, or of a class derived from it.</summary>
		public Component GetComponent(string type)
		{
			foreach (var c in m_components)
				for (var t = c.GetType(); t != null && !c.m_destroyed; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}

		public Component GetComponentInChildren(Type type)
		{
			foreach (var g in AllInHierarchy())
			{
				if (!g.activeInHierarchy) continue;
				var c = g.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			AddComponentInternal(c);
			Engine.Awaken(c);
			return c;
		}

		public Component AddComponent(string className)
		{
			var type = Engine.FindType(className);
			return type == null ? null : AddComponent(type);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal void AddComponentInternal(Component c)
		{
			c.m_gameObject = this;
			c.name = name;
			m_components.Add(c);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				var root = Engine.s_objects.FirstOrDefault(g => g.inScene && g.activeInHierarchy && g.transform.parent == null && g.name == parts[0]);
				var t = root == null ? null : root.transform.Find(parts[1]);
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Engine.s_objects.FirstOrDefault(g => g.inScene && g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined simply matches nothing and gives null; Unity throws for an
			// undefined tag.
			return Engine.s_objects.FirstOrDefault(g => g.inScene && g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }

		public override string name
		{
			get { return m_gameObject != null ? m_gameObject.name : base.name; }
			set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; }
		}

		public string tag
		{
			get { return m_gameObject.tag; }
			set { m_gameObject.tag = value; }
		}

		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }

		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
		public Collider collider { get { return m_gameObject.collider; } }
		public AudioSource audio { get { return m_gameObject.audio; } }
		public Animation animation { get { return m_gameObject.animation; } }
		public Camera camera { get { return m_gameObject.camera; } }

		/// <summary>Called on the copy after Instantiate has copied this component's fields.</summary>
		internal virtual void OnCloned() { }

		internal Component CloneFor(GameObject owner)
		{
			// MemberwiseClone copies every field, private unserialized ones included, and leaves
			// reference fields such as lists and arrays shared with the original; Unity's
			// Instantiate copies only serialized fields and gives the copy its own lists and
			// arrays.
			var c = (Component)MemberwiseClone();
			c.m_gameObject = owner;
			c.OnCloned();
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (this is MonoBehaviour mb && mb.m_awoken && gameObject.inScene && gameObject.activeInHierarchy)
					Engine.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool isActiveAndEnabled { get { return m_enabled && gameObject.inScene && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_wait;
		internal float m_resumeAt;
		internal bool m_done;
		internal MonoBehaviour m_owner;
		internal int m_frame;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;
		internal List<Coroutine> m_coroutines = new List<Coroutine>();

		internal override void OnCloned()
		{
			m_awoken = false;
			m_started = false;
			m_coroutines = new List<Coroutine>();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { m_owner = this };
			co.m_stack.Push(routine);
			m_coroutines.Add(co);
			Engine.Step(co);
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (var co in m_coroutines) co.m_done = true;
			m_coroutines.Clear();
		}

		public void Invoke(string methodName, float time)
		{
			// The delayed call runs as a coroutine, so StopAllCoroutines also cancels it; in
			// Unity, Invoke is tracked apart from coroutines and is cancelled only by CancelInvoke
			// or by destroying the object.
			StartCoroutine(InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
	}
}
