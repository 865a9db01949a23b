// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy,
// with only the members the game's scripts call. The frame loop and the host side are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		// Unity's null: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// The rotation is ignored and only a GameObject can be cloned, while Unity applies the
		/// rotation and also clones a component together with its object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone((GameObject)original, position);
		}
		public static void Destroy(Object obj) { Host.Destroy(obj, 0); }
		public static void Destroy(Object obj, float delay) { Host.Destroy(obj, delay); }
		public static void DontDestroyOnLoad(Object obj) { Host.Root(((GameObject)obj).transform).gameObject.kept = true; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool active = true, kept, prefab;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.roots.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) Host.AwakeTree(this);
		}
		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			Host.AwakeTree(this);
			return c;
		}
		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }
		public static GameObject Find(string name) { return Host.Find(name); }
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public virtual bool enabled { get { return _enabled; } set { _enabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public void Invoke(string method, float delay) { Host.Schedule(this, method, delay, -1); }
		public void InvokeRepeating(string method, float delay, float rate) { Host.Schedule(this, method, delay, rate); }
		public void CancelInvoke(string method) { Host.timers.RemoveAll(t => t.owner == this && t.method == method); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.Start(this, routine); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		// World position: the parent's position plus the local one (rotation and scale left out).
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		public Transform parent
		{
			get { return _parent; }
			set { Vector3 world = position; SetParent(value); position = world; }
		}
		internal void SetParent(Transform p)
		{
			if (_parent != null) _parent.children.Remove(this); else Host.roots.Remove(gameObject);
			_parent = p;
			if (p != null) p.children.Add(this); else Host.roots.Add(gameObject);
		}
		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = _parent == null ? new Vector3(1, 1, 1) : _parent.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
		public void Translate(Vector3 v) { position = position + v; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a) { return a * f; }
		/// <summary>
		/// Only x and y are printed, with up to two decimals, while Unity's ToString shows all
		/// three components.
		/// </summary>
		public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##})"); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}
}
