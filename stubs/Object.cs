// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): plain objects in memory, no rendering. Engine.cs sends their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary> False when null or destroyed, as in Unity. </summary>
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? (object)a == b : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Instantiate(original, position, rotation);
		}

		/// <summary> Takes effect at the end of the frame. </summary>
		public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Active().SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		internal bool keep;

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			// Unity serializes the arrays a scene leaves empty as empty arrays, never null.
			foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.FieldType.IsArray && field.GetValue(component) == null)
					field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
			components.Add(component);
			if (component is MonoBehaviour behaviour && inScene && activeInHierarchy) Engine.Toggle(behaviour, true);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Switch(this, value);
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component CloneTo(GameObject target)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = target;
			return copy;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledSent;

		/// <summary> Calls the method of that name, whatever its access, after that much scaled time. </summary>
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary> A child is active only while its parents are, and is kept or destroyed with its root. </summary>
		public void SetParent(Transform newParent)
		{
			// Reparenting sends no OnEnable or OnDisable here, even when it changes whether the
			// object is active, unlike Unity.
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}
}
