using UnityEngine;

/// <summary>
/// The ball's menu mode, on until a start trigger turns it off.
/// </summary>
public class MuoviPallaMenu : MonoBehaviour {

}
