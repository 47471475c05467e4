// Stand-in for the Unity engine: objects, components, scripts and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy (Object obj, float t = 0f) {
			// Only GameObjects are accepted here and a component throws InvalidCastException;
			// Unity destroys just that component.
			Engine.destroys.Add (((GameObject)obj, Time.time + t));
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// A destroyed object compares equal to null, as in Unity.
		static bool Gone (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) { return Gone (a) ? Gone (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		internal bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// No OnEnable or OnDisable is called here, as Unity does when activation changes.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) { return Engine.objects.Find (o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy); }

		public void SendMessage (string methodName) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				script.Call (methodName);
		}

		internal GameObject Copy () {
			GameObject copy = (GameObject)MemberwiseClone ();
			Engine.objects.Add (copy);
			copy.components = components.Select (c => c.Clone (copy)).ToList ();
			copy.transform = copy.GetComponent<Transform> ();
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		internal virtual Component Clone (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (this, routine); }
		public static void print (object message) { Debug.Log (message); }

		// Unity calls a script's messages whatever their access.
		internal void Call (string method, params object[] args) {
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal override Component Clone (GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.Clone (owner);
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component {
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.identity;

		// Children keep their place relative to this transform.
		public Vector3 position {
			get { return worldPosition; }
			set {
				foreach (Transform child in children)
					child.position += value - worldPosition;
				worldPosition = value;
			}
		}

		public Transform parent {
			get { return parentTransform; }
			// The transform stays in its old parent's children and null throws here; Unity moves
			// it to the new parent and null makes it a root.
			set { parentTransform = value; value.children.Add (this); }
		}

		public Transform Find (string name) { return children.Find (c => c.gameObject.name == name); }
		public Transform FindChild (string name) { return Find (name); }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler (eulers); }

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		internal override Component Clone (GameObject owner) {
			Transform copy = (Transform)base.Clone (owner);
			copy.children = new List<Transform> ();
			foreach (Transform child in children)
				child.gameObject.Copy ().transform.parent = copy;
			return copy;
		}
	}
}
