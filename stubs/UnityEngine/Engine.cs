// A stand-in for the Unity engine, which can't run here: its frame loop, as Unity runs scripts.
// Not part of Unity's API: the program that drives the scene calls it in the engine's place.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>> ();

		/// <summary>
		/// Empties the scene and sets the clock, the input and the loaded level back.
		/// </summary>
		public static void Reset ()
		{
			scene.Clear ();
			destroys.Clear ();
			Resources.prefabs.Clear ();
			Time.time = 0;
			Input.anyKey = false;
			GUI.click = null;
			Application.loadedLevelName = null;
		}

		/// <summary>
		/// Takes the object out of the scene, as a prefab asset, and lets Resources.Load find it by
		/// its name.
		/// </summary>
		public static void Prefab (GameObject prefab)
		{
			Remove (prefab);
			Resources.prefabs [prefab.name] = prefab;
		}

		public static bool InScene (GameObject obj)
		{
			return scene.Contains (obj);
		}

		/// <summary>
		/// One frame: Awake where it has not run yet, as a scene load does, then Update, FixedUpdate
		/// and OnGUI on the enabled behaviours of active objects, each started before its first
		/// call; last, the Destroys that have fallen due leave the scene.
		/// </summary>
		public static void Frame ()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = scene.Where (obj => obj.activeSelf).SelectMany (obj => obj.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour behaviour in behaviours)
				Awaken (behaviour);
			foreach (string message in new [] { "Update", "FixedUpdate", "OnGUI" })
				foreach (MonoBehaviour behaviour in behaviours.Where (behaviour => behaviour.enabled))
					Call (behaviour, message, null);
			foreach (KeyValuePair<GameObject, float> due in destroys.Where (due => due.Value <= Time.time).ToList ()) {
				destroys.Remove (due);
				Remove (due.Key);
			}
		}

		internal static void Awaken (MonoBehaviour behaviour)
		{
			if (!behaviour.awake) {
				behaviour.awake = true;
				Invoke (behaviour, "Awake", null);
			}
		}

		/// <summary>
		/// Calls a script method by name, after Awake and, once the behaviour is enabled, Start.
		/// </summary>
		internal static void Call (MonoBehaviour behaviour, string methodName, object value)
		{
			Awaken (behaviour);
			if (behaviour.enabled && !behaviour.started) {
				behaviour.started = true;
				Invoke (behaviour, "Start", null);
			}
			Invoke (behaviour, methodName, value);
		}

		static void Invoke (MonoBehaviour behaviour, string methodName, object value)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		static void Remove (GameObject obj)
		{
			obj.transform.parent = null;
			foreach (Transform part in obj.GetComponentsInChildren<Transform> ())
				scene.Remove (part.gameObject);
		}
	}
}
