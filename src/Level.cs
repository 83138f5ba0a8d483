using UnityEngine;

/// <summary>
/// LevelSelection adds this at runtime and sets tag and isLocked.
/// </summary>
public class Level : MonoBehaviour {

	public int tag;
	public bool isLocked = true;
	// Use this for initialization
	void Start () {
	
	}

}
