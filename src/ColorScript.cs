/*
 * Warm palette for the color cycle. colorCounter picks one row in each parallel table (sprite
 * frames, color, backgrounds, orb name, gate sprite), and currentSprite picks one of the five
 * frames in that row. next() advances the row and wraps from the end back to 1, so grey row 0 is
 * only the opening state. The whatIsNext methods peek by advancing and then restoring. Every table
 * needs as many rows as colorArray (nine), since the wrap checks use its length.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorScript : AbstractColorScript
{
	public GameObject pallina;
	public int puntatore;

	public Color coloreAttuale;
	public Color coloreProssimo;
	
	/// <summary>
	/// Each row ends on the frame the next row starts with, and row 8 ends on row 1's first frame,
	/// so the frames chain across next() and the wrap.
	/// </summary>
	string[,] risorseSprite={
				{"01white","02wy","03wy","04wy","05yellow"}, // GIALLO
				{"05yellow","06yo","07yo","08yo","09orange"}, // ARANCIO

				{"09orange","10or","11or","12or","13red"}, // ROSSO
				{"13red","14rm","15rm","16rm","17magenta"}, // MAGENTA

				{"17magenta","18mv","19mv","20mv","21viola"}, // VIOLA CALDO
				{"21viola","20mv","19mv","18mv","17magenta"}, // MAGENTA


				{"17magenta","16rm","15rm","14rm","13red"}, // ROSSO
				{"13red","12or","11or","10or","09orange"}, // ARANCIO
		   {"09orange","08yo","07yo","06yo","05yellow"} // GIALLO


	};
	Color[] colorArray={
				Color.gray,	  //DAFARSCOMPARIRE PRIMA DEL SEGNAPUNTI
				
				new Color(0.8588235f, 0.8588235f, 0.0000000f, 1f), // PIALLO
				new Color(0.9411765f, 0.5098040f,0.1803922f,1f), //PARANCIONE

				new Color(0.9019608f, 0.2039216f,0.1960784f,1f), //PRROSSO
				new Color(0.9098039f,0.2156863f,0.5490196f,1f), //PMAGENTA

				new Color(0.5137255f,0.2823529f,0.5882353f,1f), //PVIOLACHIARO
				new Color(0.9098039f,0.2156863f,0.5490196f,1f), //PMAGENTA
				
				
				new Color(0.9019608f, 0.2039216f,0.1960784f,1f),//PROSSO
				new Color(0.9411765f, 0.5098040f,0.1803922f,1f) //PARANCIONE
	};
	string[,] backgroundArray={ // OLD BACKGROUND * 2 - NEW BACKGROUND * 2
		{"00_grey","00_grey"},
		{"sfondogiallo01","sfondogiallo02"},
		{"sfondoarancio01","sfondoarancio02"},
		{"sfondorosso01","sfondorosso02"},
		{"sfondomagenta01","sfondomagenta02"},
		{"sfondoviola01","sfondoviola02"},
		{"sfondomagenta01","sfondomagenta02"},
		{"sfondorosso01","sfondorosso02"},
		{"sfondoarancio01","sfondoarancio02"}
	};
	string[] orbColorArray={
		"power-up-giallo-caldo",
		"power-up-arancio",
		"power-up-rosso",
		"_magenta",
		"power-up-porpora",
		"_magenta",
		"power-up-rosso",
		"power-up-arancio",
		"power-up-giallo-caldo"
	};

	string[] spriteGate = {
		"giallo",
		"arancio",
		"rosso",
		"magenta",
		"violacaldo",
		"magenta",
		"rosso",
		"arancio",
		"giallo"
	};

	private int currentSprite;
	/// <summary>
	/// Row index into every table, kept in 0..8 by next().
	/// </summary>
	private int colorCounter;

	private int soglia1=3;
	private int soglia2=5;
	private int soglia3=8;
	private int soglia4=10;

	

	void Start()
	{


		colorCounter=0;
		currentSprite=0;
	}

	void Update()
	{
			
	}
	
	public override List<string> getCurrentSpriteSet()
	{
		List<string> spriteReturn = new List<string>();

				for (int i = 0; i<5;i++)
				{
		   spriteReturn.Add(risorseSprite[colorCounter,i]);
				}

				return spriteReturn;
	}

	public override string getCurrentOrbColor()
	{
		return orbColorArray[colorCounter];
	}

	public override string[] getPossibleBackgrounds()
	{
		string[] returnValue = {backgroundArray[colorCounter,0],backgroundArray[colorCounter,1]};
		return returnValue;
	}

	public string getCurrentSpriteGate()
	{
		return spriteGate [colorCounter];
	}

	public override void upgradeBall()
	{
		currentSprite++;
		// Bounded to 0..4, the five columns of a sprite row; downgradeBall bounds it at 0.
		currentSprite = (currentSprite <= 4 )? currentSprite : 4;
	
	}

	public override void downgradeBall()
	{
		currentSprite--;
		currentSprite = (currentSprite >= 0) ? currentSprite : 0;
	}

	/// <summary>
	/// next() does not reset currentSprite, so after a color step the same column is read from the
	/// new row until resetCurrentSprite is called.
	/// </summary>
	public override string getCurrentSprite()
	{
		return risorseSprite [colorCounter, currentSprite];
	}

	public override void resetCurrentSprite()
	{
		currentSprite = 0;
	}

	public override string getNextOrbColor()
	{

		// Same wrap as next(): from 8 the candidate is 9, which becomes 1, so the result is
		// orbColorArray[1].
		int nextCounter = colorCounter + 1 ;

		if (nextCounter >= colorArray.Length)
			nextCounter = 1;

		return orbColorArray [nextCounter];

	}

	public override Color getCurrentColor(){

		return colorArray [colorCounter];

	}
	
	public override void next(){

			colorCounter++;
			if(colorCounter==colorArray.Length)	{
			     colorCounter=1;
			}
			   
	}

	public override Color whatIsNextColor(){
		
		// Saves colorCounter, steps, reads and restores it, so callers see the next color while
		// the state stays the same.
		int currentCounterValue = colorCounter;
	   	this.next ();
		Color valueReturn = this.getCurrentColor ();
		colorCounter = currentCounterValue;



		return valueReturn;

	}

	public override string[] whatIsNextBackgrounds()
	{
		int currentCounterValue = colorCounter;
		this.next ();
		string[] valueReturn = this.getPossibleBackgrounds ();
		colorCounter = currentCounterValue;
		return valueReturn;

	}

}
