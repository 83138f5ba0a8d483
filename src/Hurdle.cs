/*
 * When isFreeValue is set, Start makes tag negative, e.g. 5 becomes -5.
 */
using UnityEngine;

public class Hurdle : MonoBehaviour {
	public int tag;
	public bool isFreeValue = false;
	// Use this for initialization
	void Start () {
		if(isFreeValue == true){
			tag = Mathf.Abs(tag) * -1;
		}
	}
}
