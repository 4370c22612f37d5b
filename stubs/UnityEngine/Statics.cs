// A stand-in for the Unity engine, which can't run here: its static services, with only the
// members that the scripts call. Input.anyKey and GUI.click are set by whoever drives the frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			return Load<Object> (path);
		}

		/// <summary>
		/// A prefab registered under that name; for a sprite, a blank placeholder with that name.
		/// </summary>
		public static T Load<T> (string path) where T : Object
		{
			Object found;
			if (prefabs.TryGetValue (path, out found) && found is T)
				return (T)found;
			return typeof (T) == typeof (Sprite) ? (T)(Object)new Sprite (path) : null;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		/// <summary>
		/// A float from min to max, both included.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (float)(generator.Next () / (double)(int.MaxValue - 1)) * (max - min);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt (float f)
		{
			return (int)System.Math.Floor (f);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}
	}

	public static class Input
	{
		/// <summary>
		/// True while a key is held: set by the program that drives the frames.
		/// </summary>
		public static bool anyKey;
	}

	public static class GUI
	{
		/// <summary>
		/// Where the mouse was clicked in this frame, in screen coordinates from the top left; null
		/// when it was not.
		/// </summary>
		public static Vector2? click;

		public static bool Button (Rect position, string text)
		{
			return click.HasValue && click.Value.x >= position.x && click.Value.x < position.x + position.width
				&& click.Value.y >= position.y && click.Value.y < position.y + position.height;
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Only records the level's name: there are no scene files to load.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }

		public static float time { get; internal set; }
	}
}
