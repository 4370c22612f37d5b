// A stand-in for the Unity engine, which can't run here: the built-in components and the sprite,
// holding the state that the scripts and the example read. Nothing is simulated or drawn.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class Collider2D : Component
	{
	}

	/// <summary>
	/// Bounds of a unit sprite scaled by localScale.
	/// </summary>
	public class Renderer : Component
	{
		public Bounds bounds { get { return new Bounds { size = transform.localScale }; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color;
	}

	/// <summary>
	/// Art is not part of this project: a sprite is a blank placeholder carrying its name.
	/// </summary>
	public class Sprite : Object
	{
		internal Sprite (string name)
		{
			this.name = name;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The Camera on the object tagged MainCamera.
		/// </summary>
		public static Camera main { get { return GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> (); } }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}
}
