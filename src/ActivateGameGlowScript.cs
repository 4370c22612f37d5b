/*
 * Starts play when an object tagged Pallina enters this trigger. The hit only raises a flag; the
 * next FixedUpdate, the physics step, does all the work and clears it. That work swaps the ball
 * from its menu mover to game scripts and gravity, sets the background and middleground scrolling
 * along x, enables the gate's DestroyScript, stops camera Y follow and seeds the ColorBar. It also
 * silences the ball's sounds. direction -1 picks the warm palette (ColorScript) and any other
 * value the cool one (ColorScriptBlu).
 */
using UnityEngine;

public class ActivateGameGlowScript : MonoBehaviour {

	public GameObject pallinaDaFermare;
	public GameObject backgroundDaMuovere;
	public GameObject middlegroundDaMuovere;
	public GameObject gateToActivateDestroy;
	public GameObject colorBarToShow;

	public int direction=1;
	public int gravityScale=-1;
	public int gravitaGiusta=20;

	/// <summary>
	/// Set by the trigger and cleared after one FixedUpdate pass; a later entry runs the whole pass
	/// again.
	/// </summary>
	private bool ferma;

	// Use this for initialization
	void Start () {
		ferma=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.CompareTag ("Pallina")) {
			ferma=true;
		}
	}

	void FixedUpdate() {

		if (ferma) {
			pallinaDaFermare.rigidbody2D.velocity=new Vector2(0,0);
			ferma=false;
			pallinaDaFermare.GetComponent<LifeScript>().enabled=true;
			pallinaDaFermare.GetComponent<MuoviPallaMenu>().enabled=false;
			pallinaDaFermare.GetComponent<PallinaScript>().enabled=true;
			pallinaDaFermare.GetComponent<PallinaScript>().direction=gravityScale;

			// With the defaults gravityScale -1 and gravitaGiusta 20, the ball's gravity scale
			// becomes -20, while PallinaScript gets only the sign -1.
			pallinaDaFermare.rigidbody2D.gravityScale=gravityScale*gravitaGiusta;

			backgroundDaMuovere.GetComponent<MoveScript>().enabled=true;
			backgroundDaMuovere.GetComponent<MoveScript>().direction=new Vector2(direction,0);

			backgroundDaMuovere.GetComponent<ScrollScript>().enabled=true;
			backgroundDaMuovere.GetComponent<ScrollScript>().direction=new Vector2(direction,0);

			middlegroundDaMuovere.GetComponent<MoveScript>().enabled=true;
			middlegroundDaMuovere.GetComponent<MoveScript>().direction=new Vector2(direction,0);

			middlegroundDaMuovere.GetComponent<ScrollScript>().enabled=true;
			middlegroundDaMuovere.GetComponent<ScrollScript>().direction=new Vector2(direction,0);

			gateToActivateDestroy.GetComponent<DestroyScript>().enabled=true;

			// Each pass moves the color bar 2 units further along z.
			colorBarToShow.transform.position=new Vector3(colorBarToShow.transform.position.x,colorBarToShow.transform.position.y,colorBarToShow.transform.position.z+2);

			Camera.main.GetComponent<CameraIgnoreRotation>().activateYPositionFollow(false);
		
			// Camera Y is set by hand once follow is off: -19.37 for direction 1, 30.3924 for any
			// other value.
			Camera.main.transform.position=new Vector3(Camera.main.transform.position.x,(direction==1)?-19.37f:30.3924f,Camera.main.transform.position.z);

			GameObject.FindGameObjectWithTag ("ColorBar").GetComponent<ColorBarHandler> ().changeOldColor(Color.black);

			if(direction==-1)
			{
				GameObject.FindGameObjectWithTag ("ColorBar").GetComponent<ColorBarHandler> ().changeNewColor(
					GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent<ColorScript> ().getCurrentColor ()
					);
			}
			else
			{
				GameObject.FindGameObjectWithTag ("ColorBar").GetComponent<ColorBarHandler> ().changeNewColor(
					GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent<ColorScriptBlu> ().getCurrentColor ()
					);
			}

			// Sources on objects tagged audioImportante keep playing; every other source under the
			// ball is stopped and disabled.
			foreach(AudioSource audioSource in pallinaDaFermare.GetComponentsInChildren<AudioSource>())
			{
				if(audioSource.gameObject.CompareTag("audioImportante"))
					continue;

				audioSource.Stop();
				audioSource.enabled=false;
			}

			//activate sound
			if(direction==-1){
				SoundEffectsHelper.Instance.doWarmColours();
			}
			else{
				SoundEffectsHelper.Instance.doColdColours();
			}


		}


	}
}
