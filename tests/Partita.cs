using UnityEngine;
using Xunit;

// The engine's scene is one: tests take turns with it.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scene as the engine and the player would.
/// </summary>
static class Partita {

	/// <summary>
	/// The scene, built and through its first frame.
	/// </summary>
	public static Scena Nuova () {
		Scena scena = Scena.Costruisci ();
		Engine.Frame ();
		return scena;
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	public static void Tocca (GameObject trigger, GameObject chi) {
		trigger.SendMessage ("OnTriggerEnter2D", chi.GetComponent<Collider2D> ());
	}

	/// <summary>
	/// The ball falls into the world's start trigger, which acts on the next frame.
	/// </summary>
	public static void Gioca (Scena scena, Scena.Mondo mondo) {
		Tocca (mondo.avvio, scena.pallina);
		Engine.Frame ();
	}

	public static void Clicca (float x, float y) {
		GUI.click = new Vector2 (x, y);
		Engine.Frame ();
		GUI.click = null;
	}
}
