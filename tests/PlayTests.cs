/*
 * Checks the example scene's play behaviour by driving it through Partita. Each test builds a
 * fresh scene with Nuova, changes an input, a position or a component, then advances frames and
 * asserts on component state. The tests read and write static state shared between them
 * (Input.anyKey, GUI.click, Camera.main, SoundEffectsHelper.Instance,
 * Application.loadedLevelName), which is why the assembly runs them one at a time.
 */
using UnityEngine;
using Xunit;

public class PlayTests {

	[Fact]
	public void TheBallIsHeldUntilAnyKeyThenTheNewGravityIsAppliedOnce () {
		Scena scena = Partita.Nuova ();
		Rigidbody2D corpo = scena.pallina.rigidbody2D;
		// With no key pressed, two frames pass and gravity must still be zero, so the ball stays
		// held.
		Partita.Frames (2);
		Assert.Equal (0, corpo.gravityScale);

		Input.anyKey = true;
		Partita.Frames (1);
		Assert.Equal (-1, corpo.gravityScale);
		Assert.False (scena.pallina.GetComponent<ActivateGravityAnyKey> ().enabled);

		// ActivateGravityAnyKey disabled itself after applying -1, so a gravity of 5 set here must
		// survive the next frame untouched.
		corpo.gravityScale = 5;
		Partita.Frames (1);
		Assert.Equal (5, corpo.gravityScale);
	}

	[Fact]
	public void TheWarmStartTriggerSwitchesTheSceneIntoPlay () {
		Scena scena = Partita.Nuova ();
		// The velocity is made non-zero so that the zero readings below show the trigger cleared
		// it.
		scena.pallina.rigidbody2D.velocity = new Vector2 (3, 4);
		Partita.Gioca (scena, scena.caldo);

		PallinaScript pallina = scena.pallina.GetComponent<PallinaScript> ();
		Assert.Equal (0, scena.pallina.rigidbody2D.velocity.x);
		Assert.Equal (0, scena.pallina.rigidbody2D.velocity.y);
		Assert.True (scena.pallina.GetComponent<LifeScript> ().enabled);
		Assert.False (scena.pallina.GetComponent<MuoviPallaMenu> ().enabled);
		Assert.True (pallina.enabled);
		Assert.Equal (-1, pallina.direction);
		Assert.Equal (-20, scena.pallina.rigidbody2D.gravityScale);
		foreach (GameObject strato in new [] { scena.caldo.background, scena.caldo.middleground }) {
			Assert.True (strato.GetComponent<MoveScript> ().enabled);
			Assert.Equal (-1, strato.GetComponent<MoveScript> ().direction.x);
			Assert.True (strato.GetComponent<ScrollScript> ().enabled);
			Assert.Equal (-1, strato.GetComponent<ScrollScript> ().direction.x);
		}
		Assert.True (scena.caldo.gate.GetComponent<DestroyScript> ().enabled);

		ColorBarHandler barra = GameObject.FindGameObjectWithTag ("ColorBar").GetComponent<ColorBarHandler> ();
		Assert.Equal (2, barra.transform.position.z);
		Assert.Equal (Color.black, barra.oldColor);
		Assert.Equal (GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent<ColorScript> ().getCurrentColor (), barra.newColor);
		Assert.Equal (30.3924f, Camera.main.transform.position.y);
		Assert.False (Camera.main.GetComponent<CameraIgnoreRotation> ().activateYPosition);

		// Child 1's source must be stopped and disabled, while child 2's must be playing.
		AudioSource musica = pallina.transform.GetChild (1).gameObject.GetComponent<AudioSource> ();
		Assert.False (musica.isPlaying);
		Assert.False (musica.enabled);
		Assert.True (pallina.transform.GetChild (2).gameObject.GetComponent<AudioSource> ().isPlaying);
		Assert.True (SoundEffectsHelper.Instance.warmColours.isPlaying);
		Assert.False (SoundEffectsHelper.Instance.coldColours.isPlaying);

		// Over 10 frames both layers move by 2 on x, about 0.2 per frame, compared to 3 decimals;
		// the camera's y must not drift.
		float x = scena.caldo.middleground.transform.position.x;
		Partita.Frames (10);
		Assert.Equal (x - 2, scena.caldo.middleground.transform.position.x, 3);
		Assert.Equal (x - 2, scena.caldo.background.transform.position.x, 3);
		Assert.Equal (30.3924f, Camera.main.transform.position.y);
	}

	[Fact]
	public void OnlyTheBallStartsPlayAndTheCoolTriggerPicksTheCoolSet () {
		Scena scena = Partita.Nuova ();
		// Any object that is not the ball, here one carrying only a Collider2D, touches the cool
		// trigger; the menu motion must stay on and scrolling must stay off.
		GameObject altro = new GameObject ("altro");
		altro.AddComponent<Collider2D> ();
		Partita.Tocca (scena.freddo.avvio, altro);
		Partita.Frames (1);
		Assert.True (scena.pallina.GetComponent<MuoviPallaMenu> ().enabled);
		Assert.False (scena.freddo.middleground.GetComponent<ScrollScript> ().enabled);

		ColorScriptBlu blu = GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent<ColorScriptBlu> ();
		// The blue script is stepped once, so the bar's new colour is checked against its current
		// colour after that step.
		blu.next ();
		Partita.Gioca (scena, scena.freddo);
		Assert.Equal (1, scena.pallina.GetComponent<PallinaScript> ().direction);
		Assert.Equal (20, scena.pallina.rigidbody2D.gravityScale);
		Assert.Equal (1, scena.freddo.middleground.GetComponent<ScrollScript> ().direction.x);
		Assert.Equal (-19.37f, Camera.main.transform.position.y);
		Assert.Equal (blu.getCurrentColor (), GameObject.FindGameObjectWithTag ("ColorBar").GetComponent<ColorBarHandler> ().newColor);
		Assert.True (SoundEffectsHelper.Instance.coldColours.isPlaying);
		Assert.False (SoundEffectsHelper.Instance.warmColours.isPlaying);
	}

	[Fact]
	public void TheCameraFollowsTheBallOnXAndOnYOnlyWhileVerticalFollowIsOn () {
		Scena scena = Partita.Nuova ();
		// The camera must match the ball on both axes within one frame.
		scena.pallina.transform.position = new Vector3 (5, 7, 0);
		Partita.Frames (1);
		Assert.Equal (5, Camera.main.transform.position.x);
		Assert.Equal (7, Camera.main.transform.position.y);

		// With vertical follow off, x still tracks the ball but y stays at 7.
		Camera.main.GetComponent<CameraIgnoreRotation> ().activateYPositionFollow (false);
		scena.pallina.transform.position = new Vector3 (8, 9, 0);
		Partita.Frames (1);
		Assert.Equal (8, Camera.main.transform.position.x);
		Assert.Equal (7, Camera.main.transform.position.y);
	}

	[Fact]
	public void NuovaPartitaLoadsScena2OnlyOnAClickInsideIt () {
		Partita.Nuova ();
		new GameObject ("credits").AddComponent<CreditsScript> ();
		// A click at x 449 loads nothing while one at 451 loads Scena2, so the edge lies between
		// them.
		Partita.Clicca (449, 11);
		Assert.Null (Application.loadedLevelName);
		Partita.Clicca (451, 11);
		Assert.Equal ("Scena2", Application.loadedLevelName);
	}

	[Fact]
	public void RetryLoadsScena2 () {
		Partita.Nuova ();
		// A click at half the screen width and a third of its height.
		Partita.Clicca (Screen.width / 2, Screen.height / 3);
		Assert.Equal ("Scena2", Application.loadedLevelName);
	}
}
