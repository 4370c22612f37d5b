/*
 * Plays one gate at a time on fresh scenes, delivering the ball's contact by hand, and checks each
 * outcome against the level's numbers. It covers passing or failing at the threshold, when a gate
 * may spawn again, and where the next gate and its orbs go in each world. It also covers how
 * backgrounds are chosen and when an armed gate leaves the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GateTests {

	[Fact]
	public void AGateAtItsThresholdPassesAndOnePointBelowFails () {
		Scena scena = Partita.Nuova ();
		Partita.Gioca (scena, scena.caldo);
		PallinaScript pallina = scena.pallina.GetComponent<PallinaScript> ();
		LifeScript vita = scena.pallina.GetComponent<LifeScript> ();
		ColorScript colori = GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent<ColorScript> ();
		ColorBarHandler barra = GameObject.FindGameObjectWithTag ("ColorBar").GetComponent<ColorBarHandler> ();
		LevelScript livello = GameObject.FindGameObjectWithTag ("levelController").GetComponent<LevelScript> ();
		SoundEffectsHelper suoni = SoundEffectsHelper.Instance;
		Vector3 gate = scena.caldo.gate.transform.position;
		Color prossimo = colori.whatIsNextColor ();

		// Level 0 needs 3 points, so 3 passes: the threshold rises to 5, points return to 0, and
		// the bar is sized to the old threshold of 3.
		pallina.points = 3;
		Partita.Tocca (scena.caldo.gate, scena.pallina);
		Assert.True (suoni.successfulGateDx.isPlaying);
		Assert.False (suoni.failureGate.isPlaying);
		Assert.False (vita.sgretola);
		Assert.False (pallina.coda.activeSelf);
		// A pass clears the gate's sprite; the fail below sets it to "ROTTO".
		Assert.Null (scena.caldo.gate.GetComponent<SpriteRenderer> ().sprite);
		List<GameObject> figli = GateScript.getGameObjectChildren (scena.caldo.middleground);
		Vector3 glow = figli.Single (figlio => figlio.name == "gateGlowGrouop(Clone)").transform.position;
		// The glow clone sits 5 above the gate, at z -5.
		Assert.Equal (new Vector3 (gate.x, gate.y + 5, -5), glow);
		Assert.Equal (0, pallina.points);
		Assert.Equal (5, livello.getSoglia ());
		Assert.Equal (prossimo, colori.getCurrentColor ());
		Assert.Equal (0, barra.getCurrentValue ());
		Assert.Equal (3, barra.maxValue);
		Assert.Equal (3, barra.enoughColor);
		Assert.Equal (Color.gray, barra.oldColor);
		Assert.Equal (colori.whatIsNextColor (), barra.newColor);
		Assert.All (GateScript.getGameObjectChildren (scena.caldo.background), tile => Assert.Contains (tile.GetComponent<SpriteRenderer> ().sprite.name, colori.getPossibleBackgrounds ()));

		GameObject nuovo = figli.Single (figlio => figlio.name == "Cloned_gate");
		// The next gate is 50 tiles of 27, so 1350 units, ahead in the warm direction; orbs fill
		// the gap 3.5 in from each gate and 2 inside the world's y bounds.
		Assert.Equal (gate.x + 50 * 27, nuovo.transform.position.x, 3);
		Assert.Equal (gate.y, nuovo.transform.position.y);
		Assert.Equal (colori.getCurrentSpriteGate (), nuovo.GetComponent<SpriteRenderer> ().sprite.name);
		List<GameObject> buoni = scena.caldo.Orbs (true);
		// The counts come from level 0: getMinBuoni 3 to getMaxBuoni 6 good orbs, and
		// getNumberEnemyOrbs 0 enemies.
		Assert.InRange (buoni.Count, 3, 6);
		Assert.Empty (scena.caldo.Orbs (false));
		foreach (GameObject orb in buoni) {
			Assert.Equal (colori.getCurrentOrbColor (), orb.GetComponent<SpriteRenderer> ().sprite.name);
			Assert.Equal (1, orb.GetComponent<OrbScript> ().direction);
			Assert.InRange (orb.transform.position.x, gate.x + 3.5f, gate.x + 1350 - 3.5f);
			Assert.InRange (orb.transform.position.y, 23.24f + 2, 38.44349f - 2);
		}

		scena.caldo.gate.SendMessage ("OnTriggerExit2D", scena.pallina.GetComponent<Collider2D> ());
		// The exit lets the gate fire again; 2 points is below the threshold of 5, so the gate
		// fails, yet the level still rises, to a threshold of 8.
		pallina.points = 2;
		Partita.Tocca (scena.caldo.gate, scena.pallina);
		Assert.True (suoni.failureGate.isPlaying);
		Assert.True (vita.sgretola);
		Assert.True (pallina.coda.activeSelf);
		Assert.Equal ("ROTTO", scena.caldo.gate.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (8, livello.getSoglia ());
		Assert.Equal (0, pallina.points);
	}

	[Fact]
	public void AGateSpawnsOnceUntilTheBallLeavesAndIgnoresOtherColliders () {
		Scena scena = Partita.Nuova ();
		Partita.Gioca (scena, scena.caldo);
		LevelScript livello = GameObject.FindGameObjectWithTag ("levelController").GetComponent<LevelScript> ();
		Transform strato = scena.caldo.middleground.transform;
		int figli = strato.childCount;
		GameObject altro = new GameObject ("altro");
		altro.AddComponent<Collider2D> ();

		// A collider that is not the ball changes neither the children nor the level.
		Partita.Tocca (scena.caldo.gate, altro);
		Assert.Equal (figli, strato.childCount);
		Assert.Equal (3, livello.getSoglia ());

		Partita.Tocca (scena.caldo.gate, scena.pallina);
		int dopo = strato.childCount;
		Assert.True (dopo > figli);
		// A second contact with no exit in between spawns nothing and leaves the threshold at 5.
		Partita.Tocca (scena.caldo.gate, scena.pallina);
		Assert.Equal (dopo, strato.childCount);
		Assert.Equal (5, livello.getSoglia ());

		scena.caldo.gate.SendMessage ("OnTriggerExit2D", scena.pallina.GetComponent<Collider2D> ());
		Partita.Tocca (scena.caldo.gate, scena.pallina);
		Assert.True (strato.childCount > dopo);
		Assert.Equal (8, livello.getSoglia ());
	}

	[Fact]
	public void ACoolGateSpawnsBehindItAndKeepsEveryOrbBetweenTheTwoGates () {
		Scena scena = Scena.Costruisci ();
		LevelScript livello = GameObject.FindGameObjectWithTag ("levelController").GetComponent<LevelScript> ();
		for (int i = 0; i < 10; i++)
			livello.incrementaLivello ();
		Partita.Frames (1);
		Partita.Gioca (scena, scena.freddo);
		ColorScriptBlu blu = GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent<ColorScriptBlu> ();
		float gate = scena.freddo.gate.transform.position.x;

		scena.pallina.GetComponent<PallinaScript> ().points = 10;
		Partita.Tocca (scena.freddo.gate, scena.pallina);
		Assert.True (SoundEffectsHelper.Instance.successfulGateSx.isPlaying);
		Assert.False (SoundEffectsHelper.Instance.successfulGateDx.isPlaying);
		GameObject nuovo = GateScript.getGameObjectChildren (scena.freddo.middleground).Single (figlio => figlio.name == "Cloned_gate");
		// The cool gate spawns its successor 1350 units behind it, at lower x.
		Assert.Equal (gate - 50 * 27, nuovo.transform.position.x, 3);
		Assert.Equal (blu.getCurrentSpriteGate (), nuovo.GetComponent<SpriteRenderer> ().sprite.name);

		List<GameObject> buoni = scena.freddo.Orbs (true), cattivi = scena.freddo.Orbs (false);
		Assert.InRange (buoni.Count, 10, 20);
		Assert.Equal (10, cattivi.Count);
		Assert.All (buoni, orb => Assert.Equal (blu.getCurrentOrbColor (), orb.GetComponent<SpriteRenderer> ().sprite.name));
		// Enemy orbs wear the next stage's orb colour; good ones wear the current stage's.
		Assert.All (cattivi, orb => Assert.Equal (blu.getNextOrbColor (), orb.GetComponent<SpriteRenderer> ().sprite.name));
		foreach (GameObject orb in buoni.Concat (cattivi)) {
			Assert.Equal (-1, orb.GetComponent<OrbScript> ().direction);
			Assert.InRange (orb.transform.position.x, gate - 1350 + 3.5f, gate - 3.5f);
			Assert.InRange (orb.transform.position.y, -26.97f + 2, -11.77f - 2);
		}
	}

	[Fact]
	public void EveryDirectChildOfTheBackgroundTakesOneOfTheStagesTwoBackgrounds () {
		Scena scena = Partita.Nuova ();
		for (int i = 0; i < 60; i++)
			Scena.Figlio (scena.caldo.background, "tile").AddComponent<SpriteRenderer> ();
		SpriteRenderer nipote = Scena.Figlio (scena.caldo.background.transform.GetChild (0).gameObject, "nipote").AddComponent<SpriteRenderer> ();
		ColorScript colori = GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent<ColorScript> ();
		colori.next ();

		scena.caldo.gate.GetComponent<GateScript> ().cambiaBackground ();
		string[] sfondi = colori.getPossibleBackgrounds ();
		List<string> usati = GateScript.getGameObjectChildren (scena.caldo.background).Select (tile => tile.GetComponent<SpriteRenderer> ().sprite.name).ToList ();
		Assert.All (usati, nome => Assert.Contains (nome, sfondi));
		Assert.Contains (sfondi [0], usati);
		Assert.Contains (sfondi [1], usati);
		// The grandchild keeps its empty sprite, since only direct children are changed.
		Assert.Null (nipote.sprite);
	}

	[Fact]
	public void AnArmedGateIsGoneAfterTwentySeconds () {
		Scena scena = Partita.Nuova ();
		// With the point of no return off, only the timer can remove the gate: 950 frames are 19 s
		// and 1050 are 21 s, either side of the 20 s limit.
		scena.caldo.gate.GetComponent<DestroyScript> ().activateDestroyOnPointOfNoReturn = false;
		Partita.Gioca (scena, scena.caldo);
		Partita.Frames (950);
		Assert.True (Engine.InScene (scena.caldo.gate));
		Partita.Frames (100);
		Assert.False (Engine.InScene (scena.caldo.gate));
	}

	[Fact]
	public void AnArmedGateIsGoneOncePastItsPointOfNoReturn () {
		Scena scena = Partita.Nuova ();
		Partita.Gioca (scena, scena.caldo);
		// At 0.02 s a frame, the gate is still there after 5 s and gone after 7 s.
		Partita.Frames (250);
		Assert.True (Engine.InScene (scena.caldo.gate));
		Partita.Frames (100);
		Assert.False (Engine.InScene (scena.caldo.gate));
	}
}
