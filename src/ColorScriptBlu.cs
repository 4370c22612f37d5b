/*
 * Cool-palette counterpart of ColorScript with the same mechanics. colorCounter selects a row
 * across parallel tables for sprite frames, colors, backgrounds, orb names and gate sprites, and
 * currentSprite picks a frame within that row. next() runs through 1..8 and then wraps to 1,
 * leaving grey index 0 as the starting state only. The whatIsNext methods look ahead by stepping
 * and restoring. Every table must keep colorArray's nine rows, because the wrap checks use that
 * length.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorScriptBlu: AbstractColorScript
{
	public GameObject pallina;
	public int puntatore;

	public Color coloreAttuale;
	public Color coloreProssimo;
	
	/// <summary>
	/// Rows chain: each row's last frame is the next row's first, and row 8 ends on 05viola, where
	/// row 1 begins, matching the wrap.
	/// </summary>
	string[,] risorseSprite={
		{"01white","02wv","03wv","04wv","05viola"},
		{"05viola","06vb","06vb","07vb","08blu"},
		
		{"08blu","09bc","10bc","11bc","12ciano"},
		{"12ciano","13cv","14cvs","15cvs","16verdescuro"},
		
		{"16verdescuro","17vsva","18vsva","19vsva","20verdeacido"},
		{"20verdeacido","19vsva","18vsva","17vsva","16verdescuro"},			
		
		{"16verdescuro","15cvs","14cvs","13cv","12ciano"},
		{"12ciano","11bc","10bc","09bc","08blu"},
		{"08blu","07vb","06vb","06vb","05viola"},		
	};
	
	
	/// <summary>
	/// Index 0 is grey; entries 1..8 mirror around index 5, so 4 and 6, 3 and 7, and 2 and 8 are
	/// equal.
	/// </summary>
	Color[] colorArray={
		Color.gray,	  //DAFARSCOMPARIRE PRIMA DEL SEGNAPUNTI
		
		new Color(0.3215686f, 0.3058824f, 0.6117647f,1f),
		new Color(0.1882353f, 0.3137255f, 0.6235294f,1f),
		
		new Color(0.3960784f, 0.7686275f, 0.8666667f,1f),
		new Color(0.08235294f, 0.6196079f, 0.2196078f,1f),
		
		new Color(0.5490196f, 0.7450981f, 0.1333333f, 1f),
		new Color(0.08235294f, 0.6196079f, 0.2196078f,1f),
		
		new Color(0.3960784f, 0.7686275f, 0.8666667f,1f),
		new Color(0.1882353f, 0.3137255f, 0.6235294f,1f)
	};
	
	string[,] backgroundArray={ // OLD BACKGROUND * 2 - NEW BACKGROUND * 2
		{"00_grey","00_grey"},
		{"colori-freddi2viola","colori-freddiviola"},
		{"colori-freddi2blu","colori-freddi-blu"},
		{"colori-freddi2ciano","colori-freddi-cianooo"},
		{"colori-freddi2-verde scuro","colori-freddi-verde-scuro"},
		{"colori-freddiverde-chiaro","verde-chiaro"},
		{"colori-freddi2-verde scuro","colori-freddi-verde-scuro"},
		{"colori-freddi2ciano","colori-freddi-cianooo"},
		{"colori-freddi2blu","colori-freddi-blu"}
	};
	
	string[] orbColorArray={
		"power-up-viola",
		"power-up-blu",
		"power-up-ciano",
		"power-up-verde-scuro",
		"power-up",
		"power-up-verde-scuro",
		"power-up-ciano",
		"power-up-blu",
		"power-up-viola"
	};

	string[] spriteGate = {
		"violafreddo",
		"blu",
		"azzurro",
		"verdescuro",
		"verdeacido",
		"verdescuro",
		"azzurro",
		"blu",
		"violafreddo"
	};
	
	private int currentSprite;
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
	
	public string getCurrentSpriteGate()
	{
		return spriteGate [colorCounter];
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
	
	
	public override void upgradeBall()
	{
		currentSprite++;
		// Caps at 4, the last of five frames; downgradeBall floors at 0.
		currentSprite = (currentSprite <= 4 )? currentSprite : 4;
		
	}
	
	public override void downgradeBall()
	{
		currentSprite--;
		currentSprite = (currentSprite >= 0) ? currentSprite : 0;
	}
	
	/// <summary>
	/// Reads the frame at currentSprite in the current row; next() leaves currentSprite unchanged.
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
		
		// Looks one past colorCounter with the same wrap as next(): 3 gives 4, and 8 gives 9,
		// which becomes 1.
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
		// Example: counter 8 becomes 9, which equals colorArray.Length, so it is set to 1.
		if(colorCounter==colorArray.Length)	{
			colorCounter=1;
		}
		
	}
	
	public override Color whatIsNextColor(){
		
		int currentCounterValue = colorCounter;
		this.next ();
		Color valueReturn = this.getCurrentColor ();
		colorCounter = currentCounterValue;
		
		
		
		return valueReturn;
		
	}
	
	public override string[] whatIsNextBackgrounds()
	{
		// Peeks at the next row's backgrounds by stepping, reading and restoring colorCounter.
		int currentCounterValue = colorCounter;
		this.next ();
		string[] valueReturn = this.getPossibleBackgrounds ();
		colorCounter = currentCounterValue;
		return valueReturn;
		
	}
	
}
