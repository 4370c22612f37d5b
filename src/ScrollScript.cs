using UnityEngine;

/// <summary>
/// Moves its layer along direction every frame while enabled.
/// </summary>
public class ScrollScript : MonoBehaviour {

	public Vector2 speed = new Vector2 (10, 10);
	public Vector2 direction = new Vector2 (-1, 0);

	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (transform.position.x + speed.x * direction.x * Time.deltaTime, transform.position.y + speed.y * direction.y * Time.deltaTime, transform.position.z);
	}
}
