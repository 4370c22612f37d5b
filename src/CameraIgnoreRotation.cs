using UnityEngine;

public class CameraIgnoreRotation : MonoBehaviour {

	public Transform baseTransform;
	public bool activateYPosition;

	// Use this for initialization
	void Start () {
	
	}

	public void activateYPositionFollow(bool enabled){
				activateYPosition = enabled;
	}

	
	// Update is called once per frame
	void Update () {
		// X always tracks the target; Y tracks only while activateYPosition is set, else it stays
		// where it was.
		transform.position = new Vector3 (baseTransform.position.x, activateYPosition?baseTransform.position.y:transform.position.y, transform.position.z);
	}
}
