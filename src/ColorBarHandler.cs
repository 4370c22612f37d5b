/*
 * Drives a two-line color meter: the old line stays at full colorBarSize width, while the new
 * line's width follows currentValue out of maxValue. addToColorBar and substractToColorBar clamp
 * the value and pass it to updateColorBar, which rescales and repositions the new line.
 */
using UnityEngine;

public class ColorBarHandler : MonoBehaviour {

	public GameObject oldColorBarLine;
	public GameObject newColorBarLine;
	public Color oldColor;
	public Color newColor;
	private float currentValue;
	public float maxValue=100;
	public float enoughColor=80;

	public float colorBarSize=10;

	private float startPositionx;

	// Use this for initialization
	void Start () {

		// The meter starts half full, and startPositionx must be read before updateColorBar, which
		// positions from it.
		currentValue = 50;

		changeNewColor (newColor);
		changeOldColor (oldColor);
		oldColorBarLine.transform.localScale = new Vector3(colorBarSize, newColorBarLine.transform.localScale.y, newColorBarLine.transform.localScale.z);
		startPositionx = oldColorBarLine.transform.localPosition.x;
		updateColorBar (currentValue);

	
	}

	/// <summary>
	/// Shifts the colors along: the current new color moves to the old line, and _color takes its
	/// place.
	/// </summary>
	public void updateNewColor(Color _color){

		Debug.Log ("new old color: "+ newColor.ToString () + " new new color: " + _color);

		changeOldColor (newColor);
		changeNewColor (_color);

	}

	public float getCurrentValue(){return currentValue;}

	public void changeOldColor(Color _oldColor){
		oldColorBarLine.GetComponent<SpriteRenderer> ().color = _oldColor;
		oldColor = _oldColor;
	}

	public void changeNewColor(Color _newColor){
		newColorBarLine.GetComponent<SpriteRenderer> ().color = _newColor;
		newColor = _newColor;
	}

	public void addToColorBar(float _add){

		// Clamps at maxValue: with 90 and _add 20, the sum 110 becomes 100.
		float newValue = (currentValue + _add > maxValue) ? maxValue : currentValue + _add; 

		updateColorBar (newValue);

	}

	public void substractToColorBar(float _sub){
		
		// Clamps at 0 from below.
		float newValue = (currentValue - _sub < 0) ? 0 : currentValue - _sub; 
		
		updateColorBar (newValue);

	}

	/// <summary>
	/// Stores the value as given, without clamping.
	/// </summary>
	public void updateColorBar(float _currentValue){

		currentValue = _currentValue;

		// With colorBarSize 10 and a value of 50 out of 100, the x scale is 5; the next line then
		// moves the new line left by half the gap between the two rendered widths.
		newColorBarLine.transform.localScale = new Vector3(colorBarSize*(currentValue/maxValue), newColorBarLine.transform.localScale.y, newColorBarLine.transform.localScale.z);
		newColorBarLine.transform.localPosition = new Vector3(startPositionx-(oldColorBarLine.GetComponent<SpriteRenderer>().bounds.size.x-newColorBarLine.GetComponent<SpriteRenderer>().bounds.size.x)/2, newColorBarLine.transform.localPosition.y, newColorBarLine.transform.localPosition.z);

	}

}
