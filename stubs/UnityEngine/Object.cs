// A stand-in for the Unity engine, which can't run here: its objects, components and scene tree,
// with only the members that the scripts call. It renders and simulates nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones a GameObject with its children and every component's field values; the clone
		/// joins the scene and its components wake at once.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject clone = ((GameObject)original).Clone (null);
			clone.name = original.name + "(Clone)";
			foreach (MonoBehaviour behaviour in clone.GetComponentsInChildren<MonoBehaviour> ())
				Engine.Awaken (behaviour);
			return clone;
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0);
		}

		/// <summary>
		/// The object leaves the scene at the end of the frame in which that many seconds have passed.
		/// </summary>
		public static void Destroy (Object obj, float seconds)
		{
			Engine.destroys.Add (new KeyValuePair<GameObject, float> ((GameObject)obj, Time.time + seconds));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// A new object joins the scene at its root.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Components of this object and of all its descendants.
		/// </summary>
		public T[] GetComponentsInChildren<T> ()
		{
			return components.OfType<T> ().Concat (transform.children.SelectMany (child => child.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value)
		{
			active = value;
		}

		/// <summary>
		/// The first active object in the scene with that tag, else null.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.scene.FirstOrDefault (obj => obj.active && obj.CompareTag (tag));
		}

		/// <summary>
		/// Calls the named method, private or not, on each MonoBehaviour of this object.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (behaviour, methodName, value);
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject clone = new GameObject (name);
			clone.tag = tag;
			clone.active = active;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			foreach (Component component in components.Where (component => !(component is Transform)))
				clone.components.Add (component.Clone (clone));
			foreach (Transform child in transform.children)
				child.gameObject.Clone (clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag (tag);
		}

		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		internal Component Clone (GameObject owner)
		{
			Component clone = (Component)MemberwiseClone ();
			clone.gameObject = owner;
			MonoBehaviour behaviour = clone as MonoBehaviour;
			if (behaviour != null)
				behaviour.awake = behaviour.started = false;
			return clone;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;
	}

	/// <summary>
	/// Position only by translation: the world position is the parent's plus localPosition.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 position {
			get {
				Vector3 origin = parentTransform == null ? new Vector3 (0, 0, 0) : parentTransform.position;
				return new Vector3 (origin.x + localPosition.x, origin.y + localPosition.y, origin.z + localPosition.z);
			}
			set {
				Vector3 origin = parentTransform == null ? new Vector3 (0, 0, 0) : parentTransform.position;
				localPosition = new Vector3 (value.x - origin.x, value.y - origin.y, value.z - origin.z);
			}
		}

		/// <summary>
		/// A new parent keeps the world position, as Unity does.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}
}
