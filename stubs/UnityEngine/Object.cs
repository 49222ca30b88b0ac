// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour). Plain C#: objects live in Engine's list, lookups make what the unwritten scenes
// would hold, and the messages are called by name as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o._destroyed;
		}

		public static void Destroy(Object obj)
		{
			// Everything here is torn down at once, children first, while Unity only marks the
			// object and destroys it after the current frame's updates.
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform._children.ToArray())
				{
					Destroy(child.gameObject);
				}
				go.transform._parent?._children.Remove(go.transform);
				foreach (Component c in go._components)
				{
					c._destroyed = true;
				}
				go._destroyed = true;
				Engine.Objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c._destroyed = true;
				c.gameObject._components.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			Transform t = obj is GameObject go ? go.transform : ((Component)obj).transform;
			while (t.parent != null)
			{
				t = t.parent;
			}
			t.gameObject._keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.Objects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go._components)
				{
					if (type.IsInstanceOfType(c))
						return c;
				}
			}
			return null;
		}

		// Copies the prefab's components and their public fields into a new scene object, then
		// wakes them
		public static Object Instantiate(Object original)
		{
			// Only public instance fields are copied and child objects are left behind, unlike
			// Unity, which clones the whole hierarchy and also copies serialized private fields.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source._components)
			{
				if (c is Transform)
					continue;
				Component added = copy.Attach(c.GetType());
				foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					field.SetValue(added, field.GetValue(c));
				}
			}
			Engine.Wake(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		readonly Transform _transform = new Transform();
		internal readonly List<Component> _components = new List<Component>();
		internal bool _active = true;
		internal bool _keep;
		internal bool _prefab;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			_prefab = prefab;
			_transform._gameObject = this;
			_components.Add(_transform);
			if (!prefab)
				Engine.Objects.Add(this);
		}

		public Transform transform => _transform;

		public bool activeSelf => _active;

		public bool activeInHierarchy => _active && !_destroyed && !_prefab
			&& (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy);

		// Deactivating stops the coroutines of what goes inactive; activating wakes what has not
		// woken yet
		public void SetActive(bool value)
		{
			_active = value;
			if (value)
				Engine.Wake(this);
			else
				Engine.Coroutines.RemoveAll(c => !c.Owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = (T)Attach(typeof(T));
			if (activeInHierarchy && !Engine.Building && c is MonoBehaviour b)
				b.Wake();
			return c;
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c._gameObject = this;
			_components.Add(c);
			return c;
		}

		// A missing engine or widget component is added, as the unwritten scene would hold it; a
		// game script never is
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in _components)
			{
				if (c is T t)
					return t;
			}
			// Unity returns null for any missing component; here only a type from another assembly
			// gets null.
			return typeof(T).Assembly == typeof(GameObject).Assembly ? (T)Attach(typeof(T)) : null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return _components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		// Makes the path when no active object has its first name
		public static GameObject Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			// Where no active object has the name, Unity's Find returns null; this one creates the
			// object, so callers never get null.
			GameObject first = Engine.Objects.Find(o => o.name == parts[0] && o.activeInHierarchy) ?? new GameObject(parts[0]);
			return parts.Length == 1 ? first : first.transform.Find(parts[1]).gameObject;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in _components.ToArray())
			{
				if (c is MonoBehaviour b)
					received |= b.Call(methodName, value);
			}
			// Unity only logs an error for a message nobody receives; this stub throws, so a test
			// fails on it.
			if (!received)
				throw new InvalidOperationException("SendMessage " + methodName + " has no receiver");
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject => _gameObject;

		public Transform transform => _gameObject.transform;

		public override string name
		{
			get { return _gameObject.name; }
			set { _gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return _gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> Methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal bool _awoken;
		internal bool _started;

		internal bool Alive => !_destroyed && gameObject.activeInHierarchy;

		internal void Wake()
		{
			if (_awoken)
				return;
			_awoken = true;
			Call("Awake");
		}

		// Calls a method of this script by name, private ones too; false when it has none
		internal bool Call(string methodName, object value = null)
		{
			int argc = value == null ? 0 : 1;
			if (!Methods.TryGetValue((GetType(), methodName, argc), out MethodInfo method))
			{
				for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						m => m.Name == methodName && m.GetParameters().Length == argc);
				}
				Methods[(GetType(), methodName, argc)] = method;
			}
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, argc == 0 ? null : new[] { value }, null);
			return method != null;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invocations.Add(new Engine.Invocation { Owner = this, Method = methodName, Time = Engine.GameTime + time, Repeat = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Invocations.Add(new Engine.Invocation { Owner = this, Method = methodName, Time = Engine.GameTime + time, Repeat = repeatRate });
		}

		// Runs at once to the first yield, as in Unity
		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.Coroutine c = new Engine.Coroutine { Owner = this, Name = methodName, Routine = (IEnumerator)method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null) };
			Engine.Coroutines.Add(c);
			Engine.Advance(c);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.Coroutines.RemoveAll(c => ReferenceEquals(c.Owner, this) && c.Name == methodName);
		}
	}
}
