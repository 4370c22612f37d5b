/*
 * Handles a ball crossing a gate and builds the next stretch of level ahead of it. When an object
 * with PallinaScript enters the trigger, its points are compared with the threshold read from
 * LevelScript. The result picks the sound, the gate graphics and the ball's sgretola flag. Then
 * points are reset, the level advances, and either the ColorScript or the ColorScriptBlu pipeline
 * (chosen by direction) updates the colour bar and background. Finally it spawns the next gate and
 * the good and enemy orbs, parented under tagged moving containers. The generato flag limits this
 * to one run per overlap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GateScript : MonoBehaviour {
    /// <summary>
    /// Set true once a crossing has been handled; only OnTriggerExit2D clears it, so staying inside
    /// the trigger cannot spawn a second batch.
    /// </summary>
    public bool generato;
    public GameObject gate;
    public GameObject livello;
    public GameObject backGroundLayer;

    /// <summary>
    /// upValue and downValue bound the random Y of spawned orbs, each pulled in by one orb width;
    /// with orb width 2 the range is 25.24 to 36.44349.
    /// </summary>
    public float upValue = 38.44349f;
    public float downValue = 23.24f;

    public int orbNumber = 10;
    private int sufficienzaBarra;
    /// <summary>
    /// Used twice: times the background tile width to place the next gate, and times 27 for the
    /// span orbs spawn in.
    /// </summary>
    public int distanzaGate = 50;
    /// <summary>
    /// A value of 1 selects ColorScript, the "cambiaColore" and "movimentoIndietro" tags and
    /// positive x; any other value selects the blue counterparts and negative x.
    /// </summary>
    public int direction = 1;

    private float singleBackgroundSize;
    private int numeroBuoni;
    private int numeroCattivi ;
    private int distanzaGateOrb;

    /// <summary>
    /// Needs backGroundLayer to have at least one child with a renderer; its width becomes the unit
    /// for gate spacing.
    /// </summary>
    void Awake() {
        this.singleBackgroundSize = this.backGroundLayer.transform.GetChild(0).gameObject.renderer.bounds.size.x;
    }

    void Start () {
        this.generato = false;

        GameObject levelController = GameObject.FindGameObjectWithTag("levelController");
        // With the default distanzaGate of 50 this gives an orb span of 1350 along x.
        distanzaGateOrb = distanzaGate * 27;

        // The good-orb count is drawn once per gate instance, so every crossing of this gate
        // spawns the same number.
        numeroBuoni = (int) UnityEngine.Random.Range (levelController.GetComponent <LevelScript> ().getMinBuoni (), levelController.GetComponent <LevelScript> ().getMaxBuoni ());

        numeroCattivi = levelController.GetComponent <LevelScript>().getNumberEnemyOrbs ();
        // This threshold decides success below and is later copied into the colour bar's maxValue
        // and enoughColor.
        sufficienzaBarra = levelController.GetComponent <LevelScript>().getSoglia ();

        Debug.Log ("Numero buoni " + numeroBuoni);
	}

    void OnTriggerEnter2D (Collider2D collider){
		PallinaScript pallina = collider.gameObject.GetComponent <PallinaScript> ();
        // Only colliders carrying PallinaScript count; anything else is ignored without touching
        // generato.
        if (pallina == null) return;

        // if the breakable object is already generated, ignore the compenetration.
        if (generato == false) {

            //alert if you have enough color to cross the gate
            if (pallina.points < sufficienzaBarra) {
                // On failure the ball gets sgretola set and its tail shown, and this gate's own
                // sprite is swapped by istanziaFallimento.
                SoundEffectsHelper.Instance.doFailureGate();

                //again you have to sgretolare yourself.

                pallina.GetComponent <LifeScript> ().sgretola = true;

                //cut your tail
                pallina.mostraCoda();

                istanziaFallimento();

            } else {
                if (this.direction == 1)
                    SoundEffectsHelper.Instance.doSuccessfulGateDx();
                else
                    SoundEffectsHelper.Instance.doSuccessfulGateSx();
                
                // On success the ball's sgretola flag is cleared, its tail hidden and a glow is
                // placed at this gate.
                pallina.GetComponent <LifeScript> ().sgretola = false;
                pallina.nascondiCoda();
                istanziaSuccesso(this.transform.position);
            }


            // sul nuovo livello devono esserci di nuovo zero punti
            pallina.points = 0;

            //cambio il livello aggiornando la barra alla percentuale corrispondente e il colore di sfondo in base alla soglia
            GameObject.FindGameObjectWithTag ("levelController").GetComponent <LevelScript> ().incrementaLivello ();

            // Points are already zeroed and the level incremented for either outcome. Here next()
            // runs before whatIsNextColor(), so the bar preview shows the colour after the
            // advance.
            if (this.direction == 1) {

                GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent <ColorScript> ().next ();
                GameObject.FindGameObjectWithTag ("ColorBar").GetComponent <ColorBarHandler> ().updateColorBar (0);

                //cambio il colore del rettaniolo centrale
                GameObject.FindGameObjectWithTag ("ColorBar").GetComponent <ColorBarHandler> ().updateNewColor (GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent <ColorScript> ().whatIsNextColor ());  

                GameObject.FindGameObjectWithTag ("ColorBar").GetComponent <ColorBarHandler> ().maxValue = sufficienzaBarra;
                GameObject.FindGameObjectWithTag ("ColorBar").GetComponent <ColorBarHandler> ().enoughColor = sufficienzaBarra;

                GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent <ColorScript> ().resetCurrentSprite ();
            }
            // se siamo su un cancello a sud, aggiorniamo la barra e il sud trigger
            else {

                // Same steps as the branch above on the blue controller; resetCurrentSprite comes
                // before the bar limits here, but they touch different objects.
                GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent <ColorScriptBlu> ().next ();
                GameObject.FindGameObjectWithTag ("ColorBar").GetComponent <ColorBarHandler> ().updateColorBar (0);

                GameObject.FindGameObjectWithTag ("ColorBar").GetComponent <ColorBarHandler> ().updateNewColor (GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent <ColorScriptBlu> ().whatIsNextColor ());  
                GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent <ColorScriptBlu> ().resetCurrentSprite ();

                GameObject.FindGameObjectWithTag ("ColorBar").GetComponent <ColorBarHandler> ().maxValue = sufficienzaBarra;
                GameObject.FindGameObjectWithTag ("ColorBar").GetComponent <ColorBarHandler> ().enoughColor = sufficienzaBarra;
            }
            // Background, gate and orbs are produced after the colour controller has advanced, so
            // their sprites come from its new state.
            cambiaBackground();
        
            GenerateGate(this.gameObject.transform.position.x);

            //genera orbs
           GenerateOrbs(this.gameObject.transform.position.x);

            // With no enemy orbs configured the call is skipped; the end point passed equals the
            // span GenerateOrbs uses for direction 1.
            if (numeroCattivi != 0) GenerateEnemyOrbs (this.gameObject.transform.position.x, this.gameObject.transform.position.x + distanzaGateOrb);

            // Set only after all spawning, so generation runs in full once per entry.
            generato = true;
        }
    }

    /// <summary>
    /// Any collider leaving clears the flag, not only the ball.
    /// </summary>
    public void OnTriggerExit2D(Collider2D collider) {
        generato = false;
    }
       
	public void GenerateGate(float startPoint){

        GameObject clone = Instantiate(gate) as GameObject;
        Vector3 whereToGenerate;
        Sprite newSprite;
        if (this.direction == 1){
            // With this gate at x 100, distanzaGate 50 and tile width 20, the new gate lands at x
            // 1100 (or -900 for the other direction), always at z 15.
            whereToGenerate = new Vector3 (startPoint + distanzaGate * singleBackgroundSize, this.transform.position.y, 15);

            // il gate che e' stato creato va aggiornato con il colore giusto : prendo quello attuale
            newSprite = UnityEngine.Resources.Load <Sprite> (GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent <ColorScript> ().getCurrentSpriteGate ());
        }

        else {
            whereToGenerate = new Vector3 (startPoint - distanzaGate * singleBackgroundSize, this.transform.position.y, 15);
            newSprite = UnityEngine.Resources.Load <Sprite> (GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent <ColorScriptBlu> ().getCurrentSpriteGate ());
        }

        clone.name = "Cloned_gate";
        clone.GetComponent <SpriteRenderer> ().sprite = newSprite;

        // Position is assigned after reparenting; transform.position is world space, so the gate
        // lands at whereToGenerate whatever the parent's transform is.
        if (this.direction == 1)
            clone.transform.parent = GameObject.FindGameObjectWithTag ("movimentoIndietro").transform;
        else
            clone.transform.parent = GameObject.FindGameObjectWithTag ("movimentoBlu").transform;
        clone.transform.position = whereToGenerate;

    }

	/// <summary>
	/// Spawns numeroCattivi orbs with the controller's next-orb sprite and buono false, spread
	/// between this gate and the span ahead.
	/// </summary>
	public void GenerateEnemyOrbs(float startPoint, float endPoint){

		for (int x = 1; x <= numeroCattivi; x++) {
			GameObject newOrb = Instantiate(Resources.Load("Orb")) as GameObject;

            // riguardo se un orb puo' allargare la barra, controllando la direzione che sto percorrendo al momento
            Sprite cattivo;
            if (this.direction == 1)
                cattivo = UnityEngine.Resources.Load<Sprite> (GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent <ColorScript> ().getNextOrbColor ());

            else
                cattivo = UnityEngine.Resources.Load<Sprite> (GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent <ColorScriptBlu> ().getNextOrbColor ());

            newOrb.GetComponent<SpriteRenderer> ().sprite = cattivo;
            newOrb.GetComponent<OrbScript>().direction = this.direction;
            newOrb.GetComponent<OrbScript>().buono = false;

            // The orb width is read after its sprite is set; the margins keep orbs one orb width
            // clear of this gate's half-width.
            var orbWidth = newOrb.renderer.bounds.size.x;
            var halfGateWidth = this.gameObject.renderer.bounds.extents.x;

            var randomY = UnityEngine.Random.Range (this.downValue + orbWidth, this.upValue - orbWidth);

            //they have to spawn from start to end
            var randomX = 0f;
            // Example: startPoint 100, endPoint 1450, half gate 2, orb 3 gives x in 105 to 1445;
            // the other direction gives -1245 to 95.
            if (this.direction == 1)
                randomX = UnityEngine.Random.Range (startPoint + halfGateWidth + orbWidth, endPoint - halfGateWidth - orbWidth);
            else
                randomX = UnityEngine.Random.Range (startPoint - (distanzaGateOrb - halfGateWidth - orbWidth), startPoint - (halfGateWidth + orbWidth));

            Vector3 whereToGenerate = new Vector3 (randomX, randomY, 15);

            if (this.direction == 1)
                newOrb.transform.parent = GameObject.FindGameObjectWithTag ("movimentoIndietro").transform;
            else
                newOrb.transform.parent = GameObject.FindGameObjectWithTag ("movimentoBlu").transform;

            newOrb.transform.position = whereToGenerate;

		}

	}

    /// <summary>
    /// Mirror of GenerateEnemyOrbs using the current orb colour and buono true; its forward end is
    /// computed from distanzaGateOrb rather than passed in.
    /// </summary>
    public void GenerateOrbs(float startPoint){
        
        for (int x = 1; x <= numeroBuoni; x++) {
            GameObject newOrb = Instantiate(Resources.Load("Orb")) as GameObject;

            // riguardo il buono per poter allargare la barra
            Sprite buono;

            if(this.direction == 1)
                buono = UnityEngine.Resources.Load<Sprite> (GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent <ColorScript>().getCurrentOrbColor());
                
            else
                buono = UnityEngine.Resources.Load<Sprite> (GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent <ColorScriptBlu>().getCurrentOrbColor());

            newOrb.GetComponent<SpriteRenderer>().sprite = buono;

            newOrb.GetComponent<OrbScript>().direction = this.direction;
            newOrb.GetComponent<OrbScript>().buono = true;

            var orbWidth = newOrb.renderer.bounds.size.x;
            var halfGateWidth = this.gameObject.renderer.bounds.extents.x;
            var randomX = 0f;

            //they have to spawn from start to end
            var randomY = UnityEngine.Random.Range (this.downValue + orbWidth, this.upValue - orbWidth);

            // Same x ranges as enemy orbs, so good and enemy orbs share the stretch between this
            // gate and the next.
            if (this.direction == 1)
                randomX = UnityEngine.Random.Range (startPoint + halfGateWidth + orbWidth, startPoint + distanzaGateOrb - halfGateWidth - orbWidth);

            else
                randomX = UnityEngine.Random.Range (startPoint - (distanzaGateOrb - halfGateWidth - orbWidth), startPoint - (halfGateWidth + orbWidth));

            Vector3 whereToGenerate = new Vector3 (randomX, randomY, 15);

            if (this.direction == 1)
                newOrb.transform.parent = GameObject.FindGameObjectWithTag ("movimentoIndietro").transform;
            else
                newOrb.transform.parent = GameObject.FindGameObjectWithTag ("movimentoBlu").transform;
            newOrb.transform.position = whereToGenerate;
        }
    }



    /// <summary>
    /// Requires the controller to return at least two sprite paths; each background tile picks
    /// between the first two on its own.
    /// </summary>
    public void cambiaBackground() {
        //dall'array dei background disponibili cambia la grafica con quella corretta secondo il DOE

        string [] backgrounds;

        if (this.direction == 1) backgrounds = GameObject.FindGameObjectWithTag ("cambiaColore").GetComponent <ColorScript> ().getPossibleBackgrounds();
        else backgrounds = GameObject.FindGameObjectWithTag ("cambiaColoreBlu").GetComponent <ColorScriptBlu>().getPossibleBackgrounds ();

        Debug.Log ("GateScript 156: " + backgrounds);

        // questo array serve per avere piu' possibilita' di background per lo stesso colore passato
        Sprite[] backgroundArray = { 
            UnityEngine.Resources.Load <Sprite> (backgrounds [0]), 
            UnityEngine.Resources.Load <Sprite> (backgrounds [1]) 
        };

        // Only direct children of the layer are re-skinned.
        List <GameObject> childBackgrounds = getGameObjectChildren (this.backGroundLayer);
        foreach (GameObject child in childBackgrounds) {
            // FloorToInt of a value in [0, 1.4) gives index 0 about 71% of the time and index 1
            // about 29% of the time.
            child.GetComponent <SpriteRenderer> ().sprite = backgroundArray [Mathf.FloorToInt (UnityEngine.Random.Range (0, 1.4f))];
        }
    }

    /// <summary>
    /// Returns direct children in index order; a parent with no children gives an empty list.
    /// </summary>
    public static List <GameObject> getGameObjectChildren (GameObject parent){
        Transform trans = parent.transform; 
        List <GameObject> objList = new List <GameObject>();
        for (int x = 0; x < trans.childCount; x++) {
            objList.Add (trans.GetChild (x).gameObject);
        } 
        return objList; 
    } 

    /// <summary>
    /// Each name is followed by a space, so the result has a trailing space; no children yield an
    /// empty string.
    /// </summary>
    public static string getGameObjectChildrenNames (GameObject parent){

        List <GameObject> children = getGameObjectChildren (parent);

        string stringNames = string.Empty;

        foreach (GameObject obj in children) {
            stringNames += obj.name + " ";
        }

        return stringNames;
    }

    /// <summary>
    /// The glow spawns 5 units above the given position at z -5; the two branches differ only in
    /// the parent container.
    /// </summary>
    public void istanziaSuccesso (Vector3 position){

        Debug.Log ("Glow successo");
        GameObject clone = Instantiate( UnityEngine.Resources.Load("gateGlowGrouop")) as GameObject;

        if (this.direction == 1) {
            clone.transform.parent = GameObject.FindGameObjectWithTag ("movimentoIndietro").transform;
            clone.transform.position = new Vector3 (position.x, position.y + 5, -5);

        } else {
            clone.transform.parent = GameObject.FindGameObjectWithTag ("movimentoBlu").transform;
            clone.transform.position = new Vector3 (position.x, position.y + 5, -5);

        }
        }

    /// <summary>
    /// Replaces this gate's own sprite with one loaded from Resources by name; nothing else
    /// changes.
    /// </summary>
    public void istanziaFallimento(){
        Sprite brokenSprite = UnityEngine.Resources.Load <Sprite> ("ROTTO");
        GetComponent <SpriteRenderer> ().sprite = brokenSprite;
    }
}
