/*
 * Checks the colour bar and both colour-stage scripts against worked numbers on freshly built
 * scenes. It covers the bar's size, clamping and colours, then each stage cycle, its look-ahead
 * calls and the ball sprite row.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ColorTests {

	[Fact]
	public void TheBarStartsHalfFullClampsAndSharesItsLeftEdge () {
		Scena.Costruisci ();
		ColorBarHandler barra = GameObject.FindGameObjectWithTag ("ColorBar").GetComponent<ColorBarHandler> ();
		Transform vecchia = barra.oldColorBarLine.transform, nuova = barra.newColorBarLine.transform;
		// The old line, centred at 1 and 10 wide, has its left edge at 1 - 10 / 2 = -4; the new
		// line, 5 wide at half value, must share that edge.
		vecchia.localPosition = new Vector3 (1, 0, 0);
		Partita.Frames (1);
		Assert.Equal (50, barra.getCurrentValue ());
		Assert.Equal (10, vecchia.localScale.x);
		Assert.Equal (5, nuova.localScale.x);
		Assert.Equal (-4, nuova.localPosition.x - nuova.localScale.x / 2);

		// 50 + 70 clamps at 100, and 100 - 130 clamps at 0.
		barra.addToColorBar (70);
		Assert.Equal (100, barra.getCurrentValue ());
		Assert.Equal (10, nuova.localScale.x);
		barra.substractToColorBar (130);
		Assert.Equal (0, barra.getCurrentValue ());
		Assert.Equal (-4, nuova.localPosition.x - nuova.localScale.x / 2);

		barra.changeNewColor (Color.gray);
		barra.updateNewColor (Color.black);
		Assert.Equal (Color.gray, barra.oldColor);
		Assert.Equal (Color.gray, barra.oldColorBarLine.GetComponent<SpriteRenderer> ().color);
		Assert.Equal (Color.black, barra.newColorBarLine.GetComponent<SpriteRenderer> ().color);
	}

	[Theory]
	[InlineData ("cambiaColore")]
	[InlineData ("cambiaColoreBlu")]
	public void TheStageCycleWrapsFrom8To1AndPeeksLeaveItUnchanged (string tag) {
		Partita.Nuova ();
		AbstractColorScript set = GameObject.FindGameObjectWithTag (tag).GetComponent<AbstractColorScript> ();
		List<Color> colori = new List<Color> { set.getCurrentColor () };
		// Over seventeen steps, the peeks taken before each next must match what next then shows,
		// and they must not move the current colour.
		for (int passo = 1; passo <= 17; passo++) {
			Color prossimo = set.whatIsNextColor ();
			string[] sfondi = set.whatIsNextBackgrounds ();
			string orb = set.getNextOrbColor ();
			Assert.Equal (colori [passo - 1], set.getCurrentColor ());
			set.next ();
			Assert.Equal (prossimo, set.getCurrentColor ());
			Assert.Equal (sfondi, set.getPossibleBackgrounds ());
			Assert.Equal (orb, set.getCurrentOrbColor ());
			colori.Add (set.getCurrentColor ());
		}
		Assert.Equal (Color.gray, colori [0]);
		Assert.DoesNotContain (Color.gray, colori.Skip (1));
		Assert.NotEqual (colori [1], colori [8]);
		// Gray opens the list and never returns; colours 1 to 8 repeat as 9 to 16, so the cycle
		// has eight stages.
		Assert.Equal (colori.Skip (1).Take (8), colori.Skip (9).Take (8));

		List<string> riga = set.getCurrentSpriteSet ();
		// Downgrading at index 0 stays there; upgrades stop at index 4.
		set.downgradeBall ();
		Assert.Equal (riga [0], set.getCurrentSprite ());
		set.upgradeBall ();
		Assert.Equal (riga [1], set.getCurrentSprite ());
		for (int i = 0; i < 5; i++)
			set.upgradeBall ();
		Assert.Equal (riga [4], set.getCurrentSprite ());
		set.downgradeBall ();
		Assert.Equal (riga [3], set.getCurrentSprite ());
		set.resetCurrentSprite ();
		Assert.Equal (riga [0], set.getCurrentSprite ());
	}
}
