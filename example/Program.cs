/*
 * Drives one scripted play-through of the built scene in Unity's place. It runs frames through
 * Engine, holds Input.anyKey or GUI.click for a single frame, and delivers trigger contacts by
 * hand with SendMessage, since nothing detects them. Each step prints what a player would see, and
 * each step reads the state the step before it left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for one run: builds the scene, runs frames and hands the scripts their
/// key, trigger and click events, printing what a player would see. "cool" picks the cool world.
/// </summary>
class Program {

	static void Main (string[] args) {
		// Any first argument other than exactly "cool", or none at all, selects the warm world.
		bool freddo = args.Length > 0 && args [0] == "cool";
		Scena scena = Scena.Costruisci ();
		Scena.Mondo mondo = freddo ? scena.freddo : scena.caldo;
		Rigidbody2D corpo = scena.pallina.rigidbody2D;
		Collider2D collider = scena.pallina.GetComponent<Collider2D> ();
		PallinaScript pallina = scena.pallina.GetComponent<PallinaScript> ();
		ColorBarHandler barra = GameObject.FindGameObjectWithTag ("ColorBar").GetComponent<ColorBarHandler> ();

		// The first frame runs Awake on every behaviour of an active object and Start on the
		// enabled ones, so SoundEffectsHelper.Instance is set only from here on.
		Frames (3);
		Console.WriteLine ("1. menu: gravity scale " + corpo.gravityScale);

		// The key counts as held for exactly one frame; clearing it keeps later frames from seeing
		// it.
		Input.anyKey = true;
		Frames (1);
		Input.anyKey = false;
		Console.WriteLine ("2. any key: gravity scale " + corpo.gravityScale);

		Color vecchio = barra.oldColor, nuovo = barra.newColor;
		// SendMessage calls OnTriggerEnter2D on each script of the start trigger with the ball's
		// collider, running that script's Awake and Start first if they have not run.
		mondo.avvio.SendMessage ("OnTriggerEnter2D", collider);
		Frames (1);
		Console.WriteLine ("3. " + (freddo ? "cool" : "warm") + " start trigger: velocity (" + corpo.velocity.x + ", " + corpo.velocity.y + ")"
			+ "; on: LifeScript " + scena.pallina.GetComponent<LifeScript> ().enabled + ", MuoviPallaMenu " + scena.pallina.GetComponent<MuoviPallaMenu> ().enabled
			+ ", PallinaScript " + pallina.enabled + "; direction " + pallina.direction + ", gravity scale " + corpo.gravityScale);
		Console.WriteLine ("   camera y " + Camera.main.transform.position.y + "; colour bar old " + vecchio + " -> " + barra.oldColor
			+ ", new " + nuovo + " -> " + barra.newColor + ", z " + barra.transform.position.z);
		Console.WriteLine ("   sounds playing: warm " + SoundEffectsHelper.Instance.warmColours.isPlaying + ", cool " + SoundEffectsHelper.Instance.coldColours.isPlaying
			+ "; ball sources: " + string.Join (", ", scena.pallina.GetComponentsInChildren<AudioSource> ().Select (source => source.gameObject.name + (source.isPlaying ? " playing" : " stopped"))));
		// 50 frames are one second at 0.02 s a frame; a ScrollScript left at its defaults moves
		// its layer 10 × -1 × 0.02 = -0.2 per frame, so -10 here.
		Frames (50);
		Console.WriteLine ("   after 50 frames: background x " + mondo.background.transform.position.x + ", middleground x " + mondo.middleground.transform.position.x);

		Console.WriteLine ("4. the ball enters the gate with " + pallina.points + " points");
		mondo.gate.SendMessage ("OnTriggerEnter2D", collider);
		// Looked up after the gate so the threshold and orb count show the level the gate left.
		LevelScript livello = GameObject.FindGameObjectWithTag ("levelController").GetComponent<LevelScript> ();
		Console.WriteLine ("   gate sprite " + mondo.gate.GetComponent<SpriteRenderer> ().sprite.name + ", sgretola " + scena.pallina.GetComponent<LifeScript> ().sgretola
			+ ", tail shown " + pallina.coda.activeSelf + ", points " + pallina.points + "; next level: threshold " + livello.getSoglia () + ", enemy orbs " + livello.getNumberEnemyOrbs ());
		Console.WriteLine ("   colour bar value " + barra.getCurrentValue () + " of " + barra.maxValue + ", old " + barra.oldColor + ", new " + barra.newColor
			+ "; backgrounds " + string.Join (", ", GateScript.getGameObjectChildren (mondo.background).Select (tile => tile.GetComponent<SpriteRenderer> ().sprite.name)));
		List<GameObject> figli = GateScript.getGameObjectChildren (mondo.middleground);
		// First throws if no child carries that name, so this step needs the gate to have spawned
		// its clone.
		GameObject prossimo = figli.First (figlio => figlio.name == "Cloned_gate");
		Console.WriteLine ("   next gate at (" + prossimo.transform.position.x + ", " + prossimo.transform.position.y + "), sprite " + prossimo.GetComponent<SpriteRenderer> ().sprite.name);
		foreach (bool buono in new [] { true, false }) {
			List<GameObject> orbs = mondo.Orbs (buono);
			// Min and Max throw on an empty list, hence the guard.
			Console.WriteLine ("   " + (buono ? "good" : "enemy") + " orbs: " + orbs.Count
				+ (orbs.Count == 0 ? "" : ", sprite " + orbs [0].GetComponent<SpriteRenderer> ().sprite.name + ", x from " + orbs.Min (o => o.transform.position.x) + " to " + orbs.Max (o => o.transform.position.x)));
		}
		// The gate tests show that a gate spawns again only after the ball has left it.
		mondo.gate.SendMessage ("OnTriggerExit2D", collider);

		// 1000 frames are 20 seconds; a Destroy that has fallen due removes the object at the end
		// of its frame, which InScene then reports.
		Frames (1000);
		Console.WriteLine ("5. after 20 seconds: the armed gate is " + (Engine.InScene (mondo.gate) ? "still there" : "destroyed"));

		// On the 1024 × 768 screen this clicks (512, 256); any GUI.Button whose rect holds that
		// point returns true during this one frame.
		GUI.click = new Vector2 (Screen.width / 2, Screen.height / 3);
		Frames (1);
		GUI.click = null;
		Console.WriteLine ("6. click on Retry!: level loaded " + Application.loadedLevelName);
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}
}
