/*
 * Tags a GameObject with a string ID set in the Inspector.
 */
using UnityEngine;

public class ColorBarIdentifier : MonoBehaviour {

	public string ID;

}
