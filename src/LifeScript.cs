using UnityEngine;

/// <summary>
/// The ball's life in play; sgretola is set by a failed gate and cleared by a passed one.
/// </summary>
public class LifeScript : MonoBehaviour {

	public bool sgretola;

}
