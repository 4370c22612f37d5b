/*
 * Plays each sound effect on its own AudioSource, assigned from outside; Awake publishes the
 * helper in Instance for other scripts.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects, one AudioSource each; reached through Instance.
/// </summary>
public class SoundEffectsHelper : MonoBehaviour {

	/// <summary>
	/// Holds whichever helper ran Awake last, and null before any has.
	/// </summary>
	public static SoundEffectsHelper Instance;

	public AudioSource warmColours;
	public AudioSource coldColours;
	public AudioSource failureGate;
	public AudioSource successfulGateDx;
	public AudioSource successfulGateSx;

	void Awake () {
		Instance = this;
	}

	public void doWarmColours(){
		warmColours.Play();
	}

	public void doColdColours(){
		coldColours.Play();
	}

	public void doFailureGate(){
		failureGate.Play();
	}

	public void doSuccessfulGateDx(){
		successfulGateDx.Play();
	}

	public void doSuccessfulGateSx(){
		successfulGateSx.Play();
	}
}
