// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour, Transform): plain, runs the scripts by message name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string name0;
		internal bool destroyed;

		public virtual string name { get { return name0; } set { name0 = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override string ToString() { return name; }

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj != null) Engine.destroys.Add((obj, Engine.time + t));
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T clone = (T)Engine.Clone(original);
			GameObject go = clone as GameObject ?? (clone as Component).gameObject;
			go.transform.position = position;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf0 = true;
		internal bool keep;
		internal bool asset;
		public string tag = "Untagged";

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			asset = Engine.makingAsset;
			// Each new object gets a RectTransform in this stub, unlike Unity, which gives it a
			// plain Transform.
			AddComponent<RectTransform>();
			if (!asset) Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf0; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf0 && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf0) return;
			Engine.ChangeActivation(this, () => activeSelf0 = value);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!asset && !Engine.building && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		/// <summary>
		/// The name must match exactly in this stub, so a path with slashes finds nothing, unlike
		/// Unity, which walks the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool enabled0 = true;

		public bool enabled
		{
			get { return enabled0; }
			set
			{
				if (value == enabled0) return;
				enabled0 = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy)
					Engine.Send(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, time = Engine.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(c => c.target == (object)this && c.method == methodName);
		}
	}

	public class Transform : Component
	{
		internal Transform parent0;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parent0; } set { SetParent(value); } }

		public Transform root { get { return parent0 == null ? this : parent0.root; } }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			Engine.ChangeActivation(gameObject, () =>
			{
				parent0?.children.Remove(this);
				parent0 = p;
				p?.children.Add(this);
			});
			if (worldPositionStays) position = world;
		}

		/// <summary>
		/// Only parent positions are added in this stub, unlike Unity, which also applies parent
		/// rotation and scale.
		/// </summary>
		public Vector3 position
		{
			get { return parent0 == null ? localPosition : parent0.position + localPosition; }
			set { localPosition = parent0 == null ? value : value - parent0.position; }
		}

		public Vector3 eulerAngles
		{
			get { return parent0 == null ? localEulerAngles : parent0.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent0 == null ? value : value - parent0.eulerAngles; }
		}

		public Vector3 up
		{
			get { double a = eulerAngles.z * Math.PI / 180; return new Vector3((float)-Math.Sin(a), (float)Math.Cos(a), 0); }
		}

		public Vector3 right
		{
			get { double a = eulerAngles.z * Math.PI / 180; return new Vector3((float)Math.Cos(a), (float)Math.Sin(a), 0); }
		}
	}

	public class RectTransform : Transform
	{
	}

	public class ScriptableObject : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored in this stub, unlike Unity, which adds the required component when
		/// the script is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
