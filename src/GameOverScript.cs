/*
 * Draws a Retry button centered horizontally a third of the way down the screen; clicking it loads
 * Scena2.
 */
using UnityEngine;
     
     public class GameOverScript : MonoBehaviour {
 
     void OnGUI() {

         
         if (GUI.Button(new Rect(Screen.width/2-60,1*Screen.height/3-30,120,60), "Retry!")) {

				
			Application.LoadLevel("Scena2");
         }
         
     }
 
 }
