/*
 * Abstract MonoBehaviour contract for a color cycle: the current step picks sprites, orb name,
 * backgrounds and color, and a ball level moves within the sprite set.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class AbstractColorScript : MonoBehaviour
{

	public abstract List<string> getCurrentSpriteSet ();
	public abstract string getCurrentOrbColor ();
	public abstract string[] getPossibleBackgrounds ();

	public abstract void upgradeBall ();
	public abstract void downgradeBall ();
	public abstract string getCurrentSprite ();
	public abstract void resetCurrentSprite ();

	public abstract string getNextOrbColor ();

	public abstract Color getCurrentColor ();
	public abstract void next ();

	/// <summary>
	/// In both implementations shown, the whatIsNext methods step ahead, read, then restore the
	/// step.
	/// </summary>
	public abstract Color whatIsNextColor ();

	public abstract string[] whatIsNextBackgrounds ();

}
