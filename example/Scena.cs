/*
 * Empties the engine, then builds every object the scripts look up by tag or are handed through
 * fields: the ball, a camera that follows it, the colour bar, the colour and level controllers,
 * the sound helper and two worlds. Each new GameObject joins the scene at once. Engine.Prefab then
 * pulls the orb, glow and gate templates out again, so frames never run them and Resources.Load
 * finds them by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scene that Unity would load, built in code: the objects, fields and tags that the scripts
/// look up or are handed, and no more.
/// </summary>
public class Scena {

	/// <summary>
	/// One colour world: its layers, its first gate and its start trigger.
	/// </summary>
	public class Mondo {
		public GameObject background;
		public GameObject middleground;
		public GameObject gate;
		public GameObject avvio;

		/// <summary>
		/// The good or the enemy orbs that the gates have spawned in this world.
		/// </summary>
		public List<GameObject> Orbs (bool buono) {
			// Objects without an OrbScript are skipped, since GetComponent gives null for them.
			return GateScript.getGameObjectChildren (middleground).Where (figlio => figlio.GetComponent<OrbScript> () != null && figlio.GetComponent<OrbScript> ().buono == buono).ToList ();
		}
	}

	public GameObject pallina;
	public Mondo caldo;
	public Mondo freddo;

	public static Scena Costruisci () {
		// Clears the scene, pending Destroys, prefabs, clock, input and loaded level, so each
		// build, as in every test, starts from nothing.
		Engine.Reset ();
		Scena scena = new Scena ();

		scena.pallina = Taggato ("Pallina");
		scena.pallina.AddComponent<Rigidbody2D> ();
		scena.pallina.AddComponent<Collider2D> ();
		scena.pallina.AddComponent<SpriteRenderer> ();
		scena.pallina.AddComponent<ActivateGravityAnyKey> ();
		// Disabled scripts get neither Update nor Start from the frame loop until they are
		// enabled.
		scena.pallina.AddComponent<LifeScript> ().enabled = false;
		scena.pallina.AddComponent<MuoviPallaMenu> ();
		PallinaScript pallinaScript = scena.pallina.AddComponent<PallinaScript> ();
		pallinaScript.enabled = false;
		pallinaScript.coda = Figlio (scena.pallina, "coda");
		// Both child sources start playing, so any later stop shows up in the example's list of
		// ball sources.
		Figlio (scena.pallina, "musica").AddComponent<AudioSource> ().Play ();
		GameObject voce = Figlio (scena.pallina, "voce");
		voce.tag = "audioImportante";
		voce.AddComponent<AudioSource> ().Play ();

		GameObject camera = Taggato ("MainCamera");
		camera.AddComponent<Camera> ();
		CameraIgnoreRotation segui = camera.AddComponent<CameraIgnoreRotation> ();
		segui.baseTransform = scena.pallina.transform;
		segui.activateYPosition = true;
		camera.transform.position = new Vector3 (0, 0, -10);

		GameObject barra = Taggato ("ColorBar");
		ColorBarHandler handler = barra.AddComponent<ColorBarHandler> ();
		handler.oldColorBarLine = Figlio (barra, "old");
		handler.newColorBarLine = Figlio (barra, "new");
		handler.oldColorBarLine.AddComponent<SpriteRenderer> ();
		handler.newColorBarLine.AddComponent<SpriteRenderer> ();

		Taggato ("cambiaColore").AddComponent<ColorScript> ();
		Taggato ("cambiaColoreBlu").AddComponent<ColorScriptBlu> ();
		Taggato ("levelController").AddComponent<LevelScript> ();
		// Five separate AudioSources on one untagged object; scripts reach them through
		// SoundEffectsHelper.Instance once its Awake has run.
		GameObject suoni = new GameObject ("suoni");
		SoundEffectsHelper helper = suoni.AddComponent<SoundEffectsHelper> ();
		helper.warmColours = suoni.AddComponent<AudioSource> ();
		helper.coldColours = suoni.AddComponent<AudioSource> ();
		helper.failureGate = suoni.AddComponent<AudioSource> ();
		helper.successfulGateDx = suoni.AddComponent<AudioSource> ();
		helper.successfulGateSx = suoni.AddComponent<AudioSource> ();

		new GameObject ("gameOver").AddComponent<GameOverScript> ();

		GameObject orb = new GameObject ("Orb");
		orb.AddComponent<SpriteRenderer> ();
		orb.AddComponent<OrbScript> ();
		// The stub's bounds are the localScale, so an orb measures 2 × 2 and a gate 3 × 15.
		orb.transform.localScale = new Vector3 (2, 2, 1);
		Engine.Prefab (orb);
		// The gate tests find its clone as "gateGlowGrouop(Clone)".
		Engine.Prefab (new GameObject ("gateGlowGrouop"));

		// Warm layers sit at y = (23.24 + 38.44349) / 2 ≈ 30.84, cool ones at (-26.97 - 11.77) / 2
		// = -19.37.
		scena.caldo = CreaMondo (scena, 1, 23.24f, 38.44349f, "movimentoIndietro");
		scena.freddo = CreaMondo (scena, -1, -26.97f, -11.77f, "movimentoBlu");
		return scena;
	}

	/// <summary>
	/// The warm world (gate direction 1) lies above, the cool one (-1) below; each start trigger
	/// moves the layers against its gate's direction.
	/// </summary>
	static Mondo CreaMondo (Scena scena, int direction, float downValue, float upValue, string tag) {
		Mondo mondo = new Mondo ();
		float y = (downValue + upValue) / 2;
		mondo.background = Strato ("background", y);
		for (int i = 0; i < 3; i++) {
			GameObject tile = Figlio (mondo.background, "tile");
			tile.AddComponent<SpriteRenderer> ();
			// Three 27-wide tiles at local x 0, 27 and 54, edge to edge.
			tile.transform.localPosition = new Vector3 (27 * i, 0, 0);
			tile.transform.localScale = new Vector3 (27, 16, 1);
		}
		mondo.middleground = Strato ("middleground", y);
		mondo.middleground.tag = tag;

		// The template, named "gate1" or "gate-1", points at itself; MemberwiseClone copies that
		// reference, so every clone points back at the template, as the live gate does below.
		GameObject prefab = CreaGate ("gate" + direction, mondo, direction, downValue, upValue);
		prefab.GetComponent<GateScript> ().gate = prefab;
		Engine.Prefab (prefab);
		mondo.gate = CreaGate ("gate", mondo, direction, downValue, upValue);
		mondo.gate.GetComponent<GateScript> ().gate = prefab;
		// Parent first: the parent setter keeps the world position, so the position set next lands
		// at world (20 × direction, y, 15), which is local (20 × direction, 0, -5) under a layer
		// at z 20.
		mondo.gate.transform.parent = mondo.middleground.transform;
		mondo.gate.transform.position = new Vector3 (20 * direction, y, 15);
		DestroyScript destroy = mondo.gate.GetComponent<DestroyScript> ();
		destroy.direction = direction;
		// The DestroyScript that CreaGate disabled gets a point on the far side of the origin: x
		// -40 in the warm world and 40 in the cool one.
		destroy.activateDestroyOnPointOfNoReturn = true;
		destroy.pointOfNoReturn = new GameObject ("pointOfNoReturn").transform;
		destroy.pointOfNoReturn.position = new Vector3 (-40 * direction, y, 0);

		mondo.avvio = new GameObject ("avvio");
		ActivateGameGlowScript avvio = mondo.avvio.AddComponent<ActivateGameGlowScript> ();
		// The start trigger takes the opposite sign to its world: -1 for warm, 1 for cool.
		avvio.direction = -direction;
		avvio.gravityScale = -direction;
		avvio.pallinaDaFermare = scena.pallina;
		avvio.backgroundDaMuovere = mondo.background;
		avvio.middlegroundDaMuovere = mondo.middleground;
		avvio.gateToActivateDestroy = mondo.gate;
		// Found by tag, so the bar has to exist before any world is built.
		avvio.colorBarToShow = GameObject.FindGameObjectWithTag ("ColorBar");
		return mondo;
	}

	static GameObject CreaGate (string name, Mondo mondo, int direction, float downValue, float upValue) {
		GameObject gate = new GameObject (name);
		gate.AddComponent<SpriteRenderer> ();
		gate.transform.localScale = new Vector3 (3, 15, 1);
		GateScript gateScript = gate.AddComponent<GateScript> ();
		gateScript.direction = direction;
		gateScript.downValue = downValue;
		gateScript.upValue = upValue;
		gateScript.backGroundLayer = mondo.background;
		gate.AddComponent<DestroyScript> ().enabled = false;
		return gate;
	}

	static GameObject Strato (string name, float y) {
		GameObject strato = new GameObject (name);
		strato.AddComponent<MoveScript> ().enabled = false;
		strato.AddComponent<ScrollScript> ().enabled = false;
		strato.transform.position = new Vector3 (0, y, 20);
		return strato;
	}

	static GameObject Taggato (string tag) {
		GameObject taggato = new GameObject (tag);
		taggato.tag = tag;
		return taggato;
	}

	public static GameObject Figlio (GameObject parent, string name) {
		GameObject figlio = new GameObject (name);
		// The new object sits at the world origin and the parent setter keeps it there, so its
		// local position becomes minus the parent's; callers that care, like the tiles, set
		// localPosition afterwards.
		figlio.transform.parent = parent.transform;
		return figlio;
	}
}
