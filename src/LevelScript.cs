using UnityEngine;

/// <summary>
/// Level counter on the object tagged levelController; a gate's threshold and orbs rise with
/// the level.
/// </summary>
public class LevelScript : MonoBehaviour {

	int[] soglie={3,5,8,10};

	private int livello;

	public void incrementaLivello(){
		livello++;
	}

	/// <summary>
	/// Points a gate needs; past the last level the last threshold holds.
	/// </summary>
	public int getSoglia(){
		return (livello < soglie.Length) ? soglie[livello] : soglie[soglie.Length-1];
	}

	/// <summary>
	/// Good orbs run from the threshold to twice it, so a level can always be passed.
	/// </summary>
	public float getMinBuoni(){
		return getSoglia();
	}

	public float getMaxBuoni(){
		return getSoglia()*2;
	}

	/// <summary>
	/// None on the first level, one more with each level after it.
	/// </summary>
	public int getNumberEnemyOrbs(){
		return livello;
	}
}
