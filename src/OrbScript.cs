using UnityEngine;

/// <summary>
/// An orb spawned by a gate: the direction of its world, and whether it is a good one.
/// </summary>
public class OrbScript : MonoBehaviour {

	public int direction;
	public bool buono;

}
