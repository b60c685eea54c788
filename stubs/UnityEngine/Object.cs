// Stands in for the Unity engine (written from the scripts' calls, not Unity's code): objects,
// components and the transform tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>Copies the object with its children and components; references inside the copied
		/// tree point into the copy. Awake runs on the copy.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object part in map.Values)
				if (part is Component c)
					c.Remap(map);
			copy.Wake();
			return (T)map[original];
		}

		public static void Destroy(Object obj)
		{
			// Destruction is immediate here and sends OnDisable but never OnDestroy, unlike Unity,
			// which defers destruction to the end of the frame and calls OnDestroy.
			if (obj is GameObject g) g.Kill();
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).transform.root.gameObject.kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Scene().SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, asset, kept;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.asset; } }

		/// <summary>
		/// SetActive(false) sends no OnDisable here, and reactivating sends no second OnEnable to
		/// scripts already awoken, unlike Unity, which sends both.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b && !Engine.loading && inScene && activeInHierarchy) b.Wake();
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>()
		{
			return GetComponents<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>
		/// Only an exact name matches here; Unity's GameObject.Find also accepts a path with
		/// slashes.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Scene().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Scene().FirstOrDefault(g => g.tag == tag); }

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = (GameObject)MemberwiseClone();
			Engine.objects.Add(copy);
			copy.asset = copy.kept = false;
			copy.components = components.Select(c => c.CopyTo(copy, map)).ToList();
			copy.transform = (Transform)map[transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			map[this] = copy;
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform, map);
			return copy;
		}

		/// <summary>Awake and OnEnable for the behaviours that have not had them, here and below.</summary>
		internal void Wake()
		{
			if (!inScene || !activeInHierarchy) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
			foreach (Transform child in transform.children.ToList()) child.gameObject.Wake();
		}

		internal void Kill()
		{
			if (destroyed) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (b.awoken) Engine.Send(b, "OnDisable");
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			foreach (Transform child in transform.children.ToList()) child.gameObject.Kill();
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		internal Component CopyTo(GameObject owner, Dictionary<Object, Object> map)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour b) b.awoken = b.started = false;
			return (Component)(map[this] = c);
		}

		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object copy))
						f.SetValue(this, copy);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it sends no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Wake()
		{
			if (awoken) return;
			awoken = true;
			Engine.Send(this, "Awake");
			if (enabled) Engine.Send(this, "OnEnable");
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Later(this, time, () => Engine.Send(this, methodName));
		}

		public void StartCoroutine(string methodName)
		{
			Engine.Resume(this, (System.Collections.IEnumerator)Engine.Send(this, methodName));
		}
	}

	/// <summary>Position is kept local to the parent: a child moves and mirrors with its parent's
	/// position and scale. Rotation is only stored.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
			}
		}

		public Transform root { get { return parent ? parent.root : this; } }
		/// <summary>
		/// Only direct children with that exact name match here; Unity's Transform.Find also
		/// follows paths with slashes.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(t => t.gameObject.name == name); }
		public Vector3 lossyScale { get { return parent ? Vector3.Scale(parent.lossyScale, localScale) : localScale; } }

		public Vector3 position
		{
			get { return parent ? parent.position + Vector3.Scale(parent.lossyScale, localPosition) : localPosition; }
			set
			{
				if (!parent) { localPosition = value; return; }
				Vector3 d = value - parent.position, s = parent.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}
	}
}
