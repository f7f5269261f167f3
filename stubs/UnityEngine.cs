// Stand-in for the Unity engine, which can't run here: the members that the scripts in src/ call,
// kept in memory, with nothing drawn, simulated or loaded. MonoBehaviour.RunFrame, the one member
// the engine has no such name for, runs a frame as the engine's own loop does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// The engine's existence test: false for null and for what has left the scene.
		public static implicit operator bool (Object exists) {
			return exists is GameObject o ? GameObject.scene.Contains (o) : exists is Component c && c.gameObject;
		}
		/// <summary>
		/// Removal is immediate here, where Unity waits until the end of the frame. Only a
		/// GameObject is accepted: a component throws an invalid cast instead of being removed, as
		/// Unity would remove it.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject.scene.Remove ((GameObject)obj);
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear ();
			foreach (Component component in source.components) {
				copy.components.Add (component.CopyTo (copy));
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			scene.Add (this);
		}
		public Transform transform { get { return (Transform)components [0]; } }
		/// <summary>
		/// Only the flag changes here; Unity would also call OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}
		// Calls the method, private ones too, on each component that has it.
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components.ToArray ()) {
				component.Call (methodName, value);
			}
		}
		public static GameObject FindWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}
		/// <summary>
		/// A tag that is not defined gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.Where (o => o.activeSelf && o.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
		internal virtual Component CopyTo (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
		// An exception thrown by the method is written out as an error, as the engine does.
		internal void Call (string methodName, object value) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
		}
	}

	public class MonoBehaviour : Component {
		static readonly List<(MonoBehaviour target, string methodName, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		bool started;

		public void Invoke (string methodName, float time) {
			invokes.Add ((this, methodName, Time.time + time));
		}
		public bool IsInvoking (string methodName) {
			return invokes.Exists (i => i.target == this && i.methodName == methodName);
		}
		internal override Component CopyTo (GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo (owner);
			copy.started = false;
			return copy;
		}
		bool live { get { return gameObject.activeSelf && GameObject.scene.Contains (gameObject); } }
		static List<MonoBehaviour> Behaviours () {
			return GameObject.scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}
		// One frame: Start on the behaviours not yet started (those switched on meanwhile too), then
		// Update on each, then the Invokes that are due; Time.time moves on by Time.deltaTime.
		public static void RunFrame () {
			Time.time += Time.deltaTime;
			List<MonoBehaviour> waiting;
			while ((waiting = Behaviours ().FindAll (b => b.live && !b.started)).Count > 0) {
				foreach (MonoBehaviour behaviour in waiting) {
					if (behaviour.live) {
						behaviour.started = true;
						behaviour.Call ("Start", null);
					}
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.started && behaviour.live) {
					behaviour.Call ("Update", null);
				}
			}
			foreach (var due in invokes.FindAll (i => i.time <= Time.time)) {
				invokes.Remove (due);
				if (due.target) {
					due.target.Call (due.methodName, null);
				}
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = new Quaternion (rotation.value * Quaternion.Euler (xAngle, yAngle, zAngle));
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		internal System.Numerics.Vector3 value { get { return new System.Numerics.Vector3 (x, y, z); } }
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			System.Numerics.Vector3 v = a.value - b.value;
			return new Vector3 (v.X, v.Y, v.Z);
		}
		public static float Distance (Vector3 a, Vector3 b) {
			return System.Numerics.Vector3.Distance (a.value, b.value);
		}
	}

	public struct Quaternion {
		internal System.Numerics.Quaternion value;

		internal Quaternion (System.Numerics.Quaternion value) {
			this.value = value;
		}
		public static Quaternion identity { get { return new Quaternion (System.Numerics.Quaternion.Identity); } }
		// Degrees, turned about z, then x, then y.
		internal static System.Numerics.Quaternion Euler (float x, float y, float z) {
			return System.Numerics.Quaternion.CreateFromYawPitchRoll (y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180);
		}
		// Turns +z onto forward, with y up.
		public static Quaternion LookRotation (Vector3 forward) {
			float yaw = MathF.Atan2 (forward.x, forward.z);
			float pitch = MathF.Atan2 (-forward.y, MathF.Sqrt (forward.x * forward.x + forward.z * forward.z));
			return new Quaternion (System.Numerics.Quaternion.CreateFromYawPitchRoll (yaw, pitch, 0));
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion (System.Numerics.Quaternion.Slerp (a.value, b.value, Math.Clamp (t, 0, 1)));
		}
	}

	// Fifty frames a second.
	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// max is excluded.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.GetValueOrDefault (key);
		}
		public static void SetInt (string key, int value) {
			ints [key] = value;
		}
		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
		public static void LogError (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; private set; }

		// Ends the objects of the scene; no scene file is loaded.
		public static void LoadLevel (string name) {
			GameObject.scene.Clear ();
			loadedLevelName = name;
		}
		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		/// <summary>
		/// No clip is needed here, and isPlaying stays true for good, unlike Unity, where it ends
		/// with the clip.
		/// </summary>
		public void Play () {
			isPlaying = true;
		}
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}
		public bool GetBool (string name) {
			return bools.GetValueOrDefault (name);
		}
	}

	public enum WrapMode { Once = 1, ClampForever = 8 }

	public class Animation : Component {
		public WrapMode wrapMode;
		string playing;

		public void CrossFade (string animation) {
			playing = animation;
		}
		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class NavMeshAgent : Component {
		public Vector3 destination;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
