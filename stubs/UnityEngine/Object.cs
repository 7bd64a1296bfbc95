// STAND-IN FOR THE UNITY ENGINE: OBJECTS, THE SCENE'S GAME OBJECTS, COMPONENTS AND TRANSFORMS (UNITY IS NOT ON THESE MACHINES)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		//FALSE FOR NULL OR DESTROYED, AS IN UNITY
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t)); }

		//COPIES THE OBJECT, ITS CHILDREN AND THEIR COMPONENTS' FIELDS INTO AN ACTIVE "NAME(Clone)"
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy) found.AddRange(g.components.FindAll(type.IsInstanceOfType));
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour script = c as MonoBehaviour;
			if (script != null)
			{
				//UNITY'S SERIALISATION GIVES A SCRIPT'S PUBLIC ARRAYS AND LISTS EMPTY VALUES
				foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
						f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
				Engine.scripts.Add(script);
			}
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T>() where T : Component
		{
			Component[] found = GetComponentsInChildren(typeof(T));
			return found.Length > 0 ? (T)found[0] : null;
		}
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}
		void Collect(Type type, List<Component> found)
		{
			if (!activeInHierarchy) return;
			found.AddRange(components.FindAll(type.IsInstanceOfType));
			foreach (Transform child in transform.children) child.gameObject.Collect(type, found);
		}

		public static GameObject Find(string name) { return Engine.objects.Find(g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy); }

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
			Transform from = transform, to = copy.transform;
			to.parent = parent;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			for (int i = 1; i < components.Count; i++)
			{
				Component c = components[i].Clone();
				c.gameObject = copy;
				copy.components.Add(c);
				if (c is MonoBehaviour) Engine.scripts.Add((MonoBehaviour)c);
			}
			foreach (Transform child in from.children) child.gameObject.Copy(to);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }

		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, wasActive;

		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.awoken = copy.started = copy.wasActive = false;
			return copy;
		}
	}

	//POSITION AND ROTATION ARE WORLD VALUES FROM THE PARENT CHAIN; SCALE IS NOT INHERITED HERE
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		//SETTING THE PARENT KEEPS THE LOCAL VALUES
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Transform Find(string name) { return children.Find(c => c.name == name); }
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
