// Stand-in for UnityEngine.Object, GameObject, Component, Transform, Behaviour and MonoBehaviour
// (UnityEngine is not to be had here). MonoBehaviour messages are found by name, as Unity does:
// Awake on AddComponent, Start before the first Update, OnDestroy on Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		static readonly List<Object> _all = new List<Object>();

		internal bool destroyed;

		public string name { get; set; }

		public Object()
		{
			_all.Add(this);
		}

		internal static void ClearAll()
		{
			_all.Clear();
		}

		internal static IEnumerable<Object> Live()
		{
			return _all.ToArray();
		}

		public override string ToString()
		{
			return name;
		}

		// Unity's fake null: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject go = original as GameObject;
			if (go != null)
			{
				// Unlike Unity, the copy gets new components of the same types, with none of the
				// original's field values and no child objects.
				GameObject copy = new GameObject(go.name + "(Clone)");
				foreach (Component c in go.components)
				{
					if (!(c is Transform))
						copy.AddComponent(c.GetType());
				}
				return copy as T;
			}
			// A component of a prefab: its GameObject is copied and the copy's component returned.
			Component comp = original as Component;
			if (comp != null)
			{
				GameObject copy = Instantiate(comp.gameObject);
				return copy.GetComponent(comp.GetType()) as T;
			}
			return original;
		}

		public static void Destroy(Object obj)
		{
			// Here the object goes at once; in Unity, Destroy waits until the end of the current
			// frame, so the object still answers until then.
			DestroyImmediate(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Component c in go.components.ToArray())
					DestroyImmediate(c);
				go.destroyed = true;
				_all.Remove(go);
				return;
			}
			MonoBehaviour b = obj as MonoBehaviour;
			if (b != null)
				b.SendDestroy();
			obj.destroyed = true;
			_all.Remove(obj);
			Component comp = obj as Component;
			if (comp != null && comp.gameObject != null)
				comp.gameObject.components.Remove(comp);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.dontDestroyOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool dontDestroyOnLoad;
		internal Scene scene;
		bool _active = true;

		public GameObject(string name)
		{
			this.name = name;
			scene = SceneManager.GetActiveScene();
			AddComponent(typeof(Transform));
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
				AddComponent(t);
		}

		internal static List<GameObject> All()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (Object o in Live())
			{
				if (o is GameObject)
					list.Add((GameObject)o);
			}
			return list;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public bool activeInHierarchy { get { return _active; } }

		public void SetActive(bool value)
		{
			// Only the flag changes here. Unity would also send OnDisable or OnEnable to the
			// scripts, and its activeInHierarchy also needs every parent to be active.
			_active = value;
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Engine.behaviours.Add(b);
				b.SendMessageIfAny("Awake");
				b.SendMessageIfAny("OnEnable");
			}
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale { get; set; } = Vector3.one;

		// Nothing reads the hierarchy here.
		public void SetParent(Transform p)
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		bool _started;

		internal void SendStart()
		{
			if (_started)
				return;
			_started = true;
			SendMessageIfAny("Start");
		}

		internal void SendDestroy()
		{
			if (destroyed)
				return;
			destroyed = true;
			Engine.behaviours.Remove(this);
			SendMessageIfAny("OnDisable");
			SendMessageIfAny("OnDestroy");
		}

		internal void SendMessageIfAny(string message, params object[] args)
		{
			for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, Flags | BindingFlags.DeclaredOnly);
				if (m != null && m.GetParameters().Length == args.Length)
				{
					try
					{
						m.Invoke(this, args);
					}
					catch (TargetInvocationException e)
					{
						// As in Unity, the exception of a script's message is logged and the rest goes on.
						Debug.LogException(e.InnerException);
					}
					return;
				}
			}
		}

		/// <summary>
		/// Empty here; in Unity it stops every coroutine running on this behaviour.
		/// </summary>
		public void StopAllCoroutines() { }
	}
}
