// Stand-in for the game engine (namespace UnityEngine): objects, components and the transform
// hierarchy, enough to run the game's scripts without the engine. It draws nothing.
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
		internal bool pendingDestroy;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull(Object o) { return o is null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject g) return EngineHost.Clone(g, null);
			if (original is Component c) return EngineHost.Clone(c.gameObject, null).GetComponent(c.GetType());
			if (original is Mesh m) return new Mesh { name = m.name, vertices = (Vector3[])m.vertices.Clone() };
			// Other object types come back as the same instance in this stub, where Unity would
			// return a new copy.
			return original;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject g = original as GameObject ?? (original as Component)?.gameObject;
			GameObject copy = EngineHost.Clone(g, t => { t.position = position; t.rotation = rotation; });
			return original is Component c ? copy.GetComponent(c.GetType()) : copy;
		}

		public static void Destroy(Object obj) { EngineHost.Destroy(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj as GameObject ?? (obj as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).Cast<Object>().FirstOrDefault(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in EngineHost.SceneObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) found.Add(g);
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool keep;
		bool active = true;
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag not defined in the project is
		/// assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			isAsset = EngineHost.assetDepth > 0;
			components.Add(new Transform { go = this });
			EngineHost.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) EngineHost.Wake(this);
			if (was && !activeInHierarchy) EngineHost.Sleep(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
					if (need != null && GetComponent(need) == null) AddComponent(need);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is Behaviour b) EngineHost.behaviours.Add(b);
			if (activeInHierarchy) EngineHost.Wake(this);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			foreach (GameObject g in transform.Hierarchy())
				if (includeInactive || g.activeInHierarchy) found.AddRange(g.components.OfType<T>());
			return found.ToArray();
		}

		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				EngineHost.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity's GameObject.Find also accepts a slash-separated
			// path into the hierarchy.
			return EngineHost.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go.transform; } }

		public string tag { get { return go.tag; } set { go.tag = value; } }

		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken;
		internal bool enableSent;
		internal bool started;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				if (go == null || !awoken || !go.activeInHierarchy) return;
				if (value && !enableSent) { enableSent = true; EngineHost.Call(this, "OnEnable", null); }
				if (!value && enableSent) { enableSent = false; EngineHost.Call(this, "OnDisable", null); }
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Func<bool> ready;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = EngineHost.FindMethod(GetType(), methodName, 0);
			return EngineHost.StartCoroutine(this, methodName, (IEnumerator)m.Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, null, routine); }

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in EngineHost.coroutines.Where(c => c.owner == this && c.name == methodName)) c.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in EngineHost.coroutines.Where(c => c.owner == this)) c.done = true;
		}

		public void Invoke(string methodName, float time) { EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, name = methodName, due = Time.time + time, rate = -1 }); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, name = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => i.owner == this); }

		public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.owner == this && i.name == methodName); }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			// World position is the parent's position plus the local one, so parent rotation and
			// scale are ignored, unlike Unity, which applies both.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		/// <summary>
		/// The world rotation is just the local one here; Unity combines it with every parent's
		/// rotation.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				bool was = gameObject.activeInHierarchy;
				Vector3 world = position;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = world;
				if (!was && gameObject.activeInHierarchy) EngineHost.Wake(gameObject);
				if (was && !gameObject.activeInHierarchy) EngineHost.Sleep(gameObject);
			}
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Moves along the world axes by adding to localPosition, while Unity's default translates
		/// along the object's own rotated axes.
		/// </summary>
		public void Translate(Vector3 translation) { localPosition += translation; }

		/// <summary>
		/// Adds to the stored angles; Unity composes the rotation in local space.
		/// </summary>
		public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return gameObject;
			foreach (Transform c in children.ToList())
				foreach (GameObject g in c.Hierarchy()) yield return g;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public Type m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class HideInInspector : Attribute { }
}
