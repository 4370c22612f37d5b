using UnityEngine;

/// <summary>
/// The ball in play: its points, its direction and its tail, a child object.
/// </summary>
public class PallinaScript : MonoBehaviour {

	public int points;
	public int direction;
	public GameObject coda;

	public void mostraCoda(){
		coda.SetActive(true);
	}

	public void nascondiCoda(){
		coda.SetActive(false);
	}
}
