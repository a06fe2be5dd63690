// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): the engine's bookkeeping only, nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string _name = "";
		internal bool destroyed;

		public virtual string name { get => _name; set => _name = value; }

		internal virtual bool Dead => destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => o != null;

		public override bool Equals(object other) => other is Object o ? this == o : other is null && Dead;

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name;

		/// <summary>Clones a GameObject with its children and components, named "name(Clone)", and wakes it.</summary>
		public static Object Instantiate(Object original)
		{
			// This stub clones only a GameObject, and anything else throws this null message;
			// Unity also clones components and other Objects, and throws this only for null.
			if (original is not GameObject source)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			var map = new Dictionary<Object, Object>();
			Engine.building++;
			GameObject clone;
			try
			{
				clone = CloneTree(source, map);
			}
			finally
			{
				Engine.building--;
			}
			clone.name = source.name + "(Clone)";
			foreach (var pair in map)
			{
				if (pair.Key is Component from && from is not Transform)
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			if (Engine.building == 0)
			{
				Engine.Wake(clone);
			}
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// This stub ignores the rotation argument, while Unity applies it to the clone.
			var clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			return clone;
		}

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name) { tag = source.tag };
			clone.SetActiveQuiet(source.activeSelf);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (var component in source.components.Where(c => c is not Transform))
			{
				map[component] = clone.Attach((Component)Activator.CreateInstance(component.GetType()));
			}
			foreach (var child in source.transform.children)
			{
				CloneTree(child.gameObject, map).transform.SetParent(clone.transform, false);
			}
			return clone;
		}

		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Only public, non-readonly fields without [NonSerialized] are copied, while Unity
			// also copies private fields marked [SerializeField]. Here those keep the values a
			// newly created instance starts with.
			foreach (var field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false))
				{
					continue;
				}
				object value = field.GetValue(from);
				if (value is Object reference && map.TryGetValue(reference, out var inClone))
				{
					value = inClone;
				}
				field.SetValue(to, value);
			}
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is not null)
			{
				Engine.toDestroy.Add(obj);
			}
		}

		public static Object FindObjectOfType(Type type) => Engine.Active(type).FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object => Engine.Active(typeof(T)).Cast<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		private bool _active = true;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public bool activeSelf => _active;

		public bool activeInHierarchy => _active && !Dead && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			_active = value;
			if (value && Engine.building == 0 && !asset)
			{
				Engine.Wake(this);
			}
		}

		internal void SetActiveQuiet(bool value) => _active = value;

		internal Component Attach(Component component)
		{
			component.owner = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split('/', 2);
			var found = Engine.objects.FirstOrDefault(g => g.name == path[0] && g.activeInHierarchy);
			if (found is null || path.Length == 1)
			{
				return found;
			}
			var child = found.transform.Find(path[1]);
			return child is not null && child.gameObject.activeInHierarchy ? child.gameObject : null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Adds the component and those its [RequireComponent] names; wakes it at once outside scene building.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(need.m_Type0) is null)
				{
					AddComponent(need.m_Type0);
				}
			}
			var component = Attach((Component)Activator.CreateInstance(type));
			if (Engine.building == 0 && !asset && activeInHierarchy && component is MonoBehaviour behaviour)
			{
				Engine.WakeOne(behaviour);
			}
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.Dead);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>Looks a component up by its class name, as Unity's GetComponent(string).</summary>
		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => !c.Dead && TypeNames(c.GetType()).Contains(type));
		}

		private static IEnumerable<string> TypeNames(Type type)
		{
			for (; type != null; type = type.BaseType)
			{
				yield return type.Name;
			}
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>Calls the named method, public or private, on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			// This stub sends the message to the behaviours whether or not the object is active,
			// unlike Unity, which sends no message to inactive objects.
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				var method = Engine.FindMethod(behaviour.GetType(), methodName, value is null ? 0 : 1)
					?? (value is null ? null : Engine.FindMethod(behaviour.GetType(), methodName, 0));
				if (method is null || behaviour.Dead)
				{
					continue;
				}
				received = true;
				var parameters = method.GetParameters();
				object[] args = parameters.Length == 0 ? null : new[] { Engine.Convert(value, parameters[0].ParameterType) };
				Engine.Call(behaviour, method, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject => owner;

		public Transform transform => owner.transform;

		/// <summary>
		/// This stub makes the tag read-only, while Unity's Component.tag can also be set.
		/// </summary>
		public string tag => owner.tag;

		public override string name { get => owner.name; set => owner.name = value; }

		internal override bool Dead => destroyed || owner is null || owner.destroyed;

		public Component GetComponent(string type) => owner.GetComponent(type);

		public Component GetComponent(Type type) => owner.GetComponent(type);

		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();

		public void SendMessage(string methodName) => owner.SendMessage(methodName);

		public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);

		public void SendMessage(string methodName, object value, SendMessageOptions options) => owner.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so changing it calls no OnEnable or OnDisable, as Unity's enabled
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Calls the method, public or private, after the given seconds of play time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.clock + time });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(coroutine);
			Engine.Advance(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	}

	/// <summary>Positions without rotation: world = parent's world + parent's scale x local.</summary>
	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 lossyScale => _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

		public Vector3 position
		{
			get => _parent is null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
			set
			{
				if (_parent is null)
				{
					localPosition = value;
					return;
				}
				Vector3 offset = value - _parent.position, scale = _parent.lossyScale;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get => _parent;
			set => SetParent(value, true);
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			_parent?.children.Remove(this);
			_parent = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = world;
			}
		}

		/// <summary>A child by name or path, inactive children included.</summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found.children.FirstOrDefault(c => c.name == part && !c.Dead);
				if (found is null)
				{
					return null;
				}
			}
			return found;
		}
	}
}
