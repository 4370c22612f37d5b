/*
 * Holds the body at gravityScaleSet until any key is held, then applies newGravityScale in the
 * next physics step and disables this component, so the switch happens once.
 */
using UnityEngine;

public class ActivateGravityAnyKey : MonoBehaviour {

	public float gravityScaleSet;
	public float newGravityScale=-1;

	private float gravityScale;

	private bool keyDown;

	// Use this for initialization
	void Start () {
		keyDown=false;
		rigidbody2D.gravityScale=gravityScaleSet;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.anyKey){
			gravityScale=newGravityScale;
			keyDown=true;
		}
	}

	void FixedUpdate(){
		if(keyDown)
		{
			rigidbody2D.gravityScale=gravityScale;
			GetComponent<ActivateGravityAnyKey>().enabled=false;
			keyDown=false;
		}
	}

}
