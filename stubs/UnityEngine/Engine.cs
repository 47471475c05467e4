// Stand-in for the Unity engine: the frame loop, the engine's services and its built-in components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine {

	// What the host calls in place of the Unity editor and player.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<(GameObject target, float at)> destroys = new List<(GameObject, float)> ();
		internal static List<(MonoBehaviour owner, IEnumerator body, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		internal static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static string nextScene;
		internal static int frame;

		public static void Register (string scene, Action build) { builders [scene] = build; }

		public static void Click (float x, float z) {
			Input.mousePosition = new Vector3 (x, z, 0);
			Input.clicked = true;
		}

		// Plays the given game time, one frame at the least.
		public static void Run (float seconds) {
			// Time.deltaTime is a fixed 0.02 s here, so each game second is 50 frames; in Unity
			// the frame time varies.
			for (int i = Math.Max (1, (int)Math.Round (seconds / Time.deltaTime)); i > 0; i--)
				Frame ();
		}

		static void Frame () {
			List<MonoBehaviour> fresh = Scripts ().Where (s => !s.started).ToList ();
			foreach (MonoBehaviour script in fresh) {
				script.started = true;
				// Awake runs here on the first frame after the object exists, together with Start;
				// Unity calls Awake inside AddComponent or at scene load.
				script.Call ("Awake");
			}
			foreach (MonoBehaviour script in fresh)
				script.Call ("Start");
			Send (Scripts (), "FixedUpdate");
			foreach (NavMeshAgent agent in Active ().Select (o => o.GetComponent<NavMeshAgent> ()).Where (a => a != null && a.enabled))
				agent.Move ();
			Triggers ();
			Send (Scripts (), "Update");
			routines.RemoveAll (r => r.owner == null);
			foreach (var routine in routines.Where (r => Due (r.at)).ToList ()) {
				routines.Remove (routine);
				Resume (routine.owner, routine.body);
			}
			Send (Scripts (), "LateUpdate");
			Input.clicked = false;
			foreach (var destroy in destroys.Where (d => Due (d.at)).ToList ()) {
				destroys.Remove (destroy);
				Remove (destroy.target);
			}
			if (nextScene != null)
				Load ();
			frame++;
		}

		static void Load () {
			foreach (GameObject o in objects.ToList ())
				Remove (o);
			destroys.Clear ();
			routines.Clear ();
			touching.Clear ();
			Application.loadedLevelName = nextScene;
			nextScene = null;
			builders [Application.loadedLevelName] ();
		}

		static IEnumerable<GameObject> Active () { return objects.Where (o => o.activeInHierarchy).ToList (); }
		static List<MonoBehaviour> Scripts () { return Active ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (s => s.enabled).ToList (); }
		static bool Due (float at) { return at < Time.time + Time.deltaTime / 2; }

		static void Send (IEnumerable<MonoBehaviour> scripts, string message, params object[] args) {
			foreach (MonoBehaviour script in scripts.ToList ())
				if (script.enabled && script.gameObject.activeInHierarchy)
					script.Call (message, args);
		}

		// Every collider of an active object is a sphere around its position. Two enabled ones
		// meet when they overlap, and part when they no longer do.
		static void Triggers () {
			List<Collider> colliders = Active ().SelectMany (o => o.components.OfType<Collider> ()).ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					(Collider, Collider) pair = (colliders [i], colliders [j]);
					// Any two overlapping colliders trigger here, with no Rigidbody or isTrigger
					// needed as in Unity.
					if (Vector3.Distance (pair.Item1.transform.position, pair.Item2.transform.position) < pair.Item1.radius + pair.Item2.radius
						&& (pair.Item1.enabled && pair.Item2.enabled || touching.Contains (pair)))
						now.Add (pair);
				}
			foreach (var pair in now.Except (touching))
				Touch (pair, "OnTriggerEnter");
			foreach (var pair in touching.Except (now))
				Touch (pair, "OnTriggerExit");
			touching = now;
		}

		static void Touch ((Collider a, Collider b) pair, string message) {
			Send (pair.a.gameObject.components.OfType<MonoBehaviour> (), message, pair.b);
			Send (pair.b.gameObject.components.OfType<MonoBehaviour> (), message, pair.a);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator body) {
			if (body.MoveNext ())
				routines.Add ((owner, body, Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0f)));
		}

		static void Remove (GameObject target) {
			foreach (Transform child in target.transform.children)
				Remove (child.gameObject);
			target.destroyed = true;
			target.components.ForEach (c => c.destroyed = true);
			objects.Remove (target);
		}
	}

	public static class Time {
		public static readonly float deltaTime = 0.02f;
		public static float time { get { return Engine.frame * deltaTime; } }
	}

	public static class Input {
		internal static bool clicked;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetButtonDown (string buttonName) { return clicked && buttonName == "Fire1"; }
	}

	// The floor is the plane y = 0.
	public static class Physics {
		/// <summary>
		/// Hits only the floor plane y = 0 and ignores every collider, unlike Unity's raycast
		/// against the scene.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			float distance = -ray.origin.y / ray.direction.y;
			hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance };
			return distance >= 0 && distance <= maxDistance;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		public static bool hasQuit;
		public static string loadedLevelName { get; internal set; }
		public static void Quit () { hasQuit = true; }
		public static void LoadLevel (string name) { SceneManagement.SceneManager.LoadScene (name); }
	}

	// Looks straight down: a screen point's x and y are the floor's x and z.
	public class Camera : Behaviour {
		public static Camera main { get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); } }

		public Ray ScreenPointToRay (Vector3 pos) {
			// A straight-down ray from the screen point; in Unity the ray follows the camera's
			// projection.
			return new Ray { origin = new Vector3 (pos.x, transform.position.y, pos.y), direction = new Vector3 (0, -1, 0) };
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider {
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> values = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { values [name] = value; }
		public bool GetBool (string name) { return values.GetValueOrDefault (name); }
	}
}

namespace UnityEngine.SceneManagement {

	// The scene changes at the end of the frame.
	public static class SceneManager {
		public static void LoadScene (string sceneName) { Engine.nextScene = sceneName; }
	}
}

namespace UnityEngine.AI {

	// Walks straight toward its destination. A new path, as in the engine, takes time to find: it
	// is pending until the second frame after it is asked for, and the old one stays till then.
	public class NavMeshAgent : Behaviour {
		const float Speed = 3.5f;
		Vector3 target, next;
		int finding;
		bool stopped;
		public bool autoBraking = true;
		public float stoppingDistance;
		public bool pathPending { get { return finding > 0; } }
		public bool hasPath { get; private set; }
		public Vector3 velocity { get; private set; }

		public Vector3 destination {
			get { return target; }
			set { next = value; finding = 2; }
		}

		public float remainingDistance { get { return hasPath ? Vector3.Distance (transform.position, target) : 0f; } }
		public void Stop () { stopped = true; velocity = new Vector3 (); }
		public void Resume () { stopped = false; }

		/// <summary>
		/// Move ignores stoppingDistance and autoBraking and always ends on the destination itself;
		/// a Unity agent stops within stoppingDistance.
		/// </summary>
		internal void Move () {
			if (finding > 0 && --finding == 0) {
				target = next;
				hasPath = true;
			}
			if (!hasPath || stopped)
				return;
			float left = remainingDistance;
			if (left <= Speed * Time.deltaTime) {
				transform.position = target;
				hasPath = false;
				velocity = new Vector3 ();
			} else {
				velocity = (target - transform.position) * (Speed / left);
				transform.position += velocity * Time.deltaTime;
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : Behaviour {
		public string text;
	}
}
