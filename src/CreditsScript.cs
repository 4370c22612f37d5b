/*
 * Draws a 120 by 60 button at x, y that loads scene Scena2 when clicked.
 */
using UnityEngine;
     
     public class CreditsScript : MonoBehaviour {

     public int x=450;
     public int y=10;

     void OnGUI() {
         
         if (GUI.Button(new Rect(x,y,120,60), "Nuova partita")) {
		
			Application.LoadLevel("Scena2");
         }
         
     }
 
 }
