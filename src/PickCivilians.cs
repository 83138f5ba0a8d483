/*
 * Walks a civilian toward destination at 1 unit per second, with a walk animation, while either
 * pickCivilians or dropCivilian is set. Once it is close and civilianActive is clear, it
 * deactivates itself, gives the aircraft its physics back and clears both flags.
 */
using UnityEngine;

public class PickCivilians : MonoBehaviour {
	public GameObject destination;
	float distance;

	// Use this for initialization
	void Start () {
		animation.Play ("Idle_Combat_Base");
	}
	
	// Update is called once per frame
	void Update () {
		if (GameConstants.isMissionFailed || GameConstants.completeLevel || GameConstants.isGameOver) 
			GameConstants.civilianActive = false;

		distance = Vector3.Distance (transform.position, destination.transform.position);
		if (GameConstants.pickCivilians) {
		
			animation.Play ("Move_Walk225");
			transform.position = Vector3.MoveTowards (transform.position, destination.transform.position, 1*Time.deltaTime);
	     }
		if (GameConstants.dropCivilian) {
		
			animation.Play ("Move_Walk225");
			transform.position = Vector3.MoveTowards (transform.position, destination.transform.position, 1*Time.deltaTime);
		    
			}

		// Uses the distance from before this frame's step. For example, 3.4 before a step that
		// ends at 2.9 only hides the civilian on the next frame.
		if (distance < 3 && !GameConstants.civilianActive) {

			gameObject.SetActive(false);
			GameObject.Find ("Aircraft").GetComponent<Rigidbody>().isKinematic= false;
			GameConstants.pickCivilians = false;
			GameConstants.dropCivilian = false;
		}
	}
}
