// Stand-in for Unity's engine (UnityEngine): Object and GameObject, only what the game and the
// example host call. Not Unity: the plain behaviour the scripts need to run here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Player.destroyAt.Add(new KeyValuePair<Object, double>(obj, Player.time + t));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Player.objects.Add(this);
			Player.version++;
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Player.version++;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Player.version++;
			Player.Send(component, "Awake");
			return component;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Player.Send(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Player.Active().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Player.Active().FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.Active().Where(g => g.tag == tag).ToArray();
		}

		// Deep copy with components and children, as Instantiate makes it.
		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.activeSelf = activeSelf;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				Player.version++;
				Player.Send(copy, "Awake");
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(clone.transform);
			return clone;
		}
	}
}
