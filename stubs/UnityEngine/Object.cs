// Stand-in for the Unity engine (no registry serves it): the objects and components the scripts use.
// A transform holds world values; a parent is remembered but does not carry its children.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(Component c in source.components)
			{
				// MemberwiseClone is shallow, so arrays and objects held in fields are shared
				// between the original and the copy. Unity's Instantiate gives the copy its own
				// serialized arrays.
				copy.components.Add(c.CopyTo(copy));
			}
			copy.SendMessage("Awake");
			return copy as T;
		}

		public static void Destroy (Object obj)
		{
			Engine.destroyed.Add(obj as GameObject);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject).kept = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.started = false;
			return copy;
		}

		// The engine calls the scripts' messages (Awake, Start, Update, OnMouseUp, ...) by name.
		internal void Send (string method)
		{
			// GetMethod by name finds only public methods, so a script whose Awake, Start or
			// Update is private is never called here. Unity calls these messages whatever their
			// access.
			GetType().GetMethod(method, System.Type.EmptyTypes)?.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string can be set as a tag here, whereas Unity throws when a tag is set that is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public void SendMessage (string methodName)
		{
			foreach(Component c in components.ToList())
			{
				c.Send(methodName);
			}
		}

		public static GameObject Find (string name)
		{
			return Engine.Scene().FirstOrDefault(o => o.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Scene().Where(o => o.tag == tag).ToArray();
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 eulerAngles
		{
			get { return rotation.ToEuler(); }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
		}

		// Moves along the transform's own axes.
		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}
	}

	public class HideInInspector : System.Attribute
	{
	}
}
