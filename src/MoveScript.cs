using UnityEngine;

public class MoveScript : MonoBehaviour {
    //move the entire axes for a set of object

    public Vector2 speed = new Vector2 (10, 10);
    /// <summary>
    /// The default direction moves left along x only.
    /// </summary>
    public Vector2 direction = new Vector2 (-1, 0);
    private Vector2 movement;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Each axis is scaled separately, so the default gives (-10, 0).
        movement = new Vector2 (speed.x * direction.x, speed.y * direction.y);
	}

    void FixedUpdate() {
    }
}
