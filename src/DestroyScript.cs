using UnityEngine;

public class DestroyScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removed after 20 seconds whatever else happens.
		Destroy(gameObject,20);
	}

	public int direction;
	public bool activateDestroyOnPointOfNoReturn;
	public Transform pointOfNoReturn;


	// Update is called once per frame
	void Update () {
		if (activateDestroyOnPointOfNoReturn) {
						// Multiplying by direction makes one test work both ways: with -1 it fires
						// once x reaches the point from the other side.
						if (direction*transform.position.x <= direction*pointOfNoReturn.position.x) {
								Destroy (gameObject);
						}
				}
	}
}
