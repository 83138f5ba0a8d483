/*
 * Runs an aircraft's pick-up and drop-off legs through shared GameConstants flags. When a "pad"
 * collider enters this trigger, the object's tag picks the leg: Parking raises pickCivilians and
 * DropParking raises dropCivilian, and both freeze the aircraft's physics. While a flag holds,
 * Update glides the aircraft toward a named position. A failure, game over, full completion or
 * pause resets objects, positions and flags, and coroutines finish each step after fixed delays.
 */
using UnityEngine;
using System.Collections;

public class ParkingRayCast : MonoBehaviour {

	
	public GameObject droppingPassenger;
	public GameObject PickupCivilians;
	private Ray ray;
	private RaycastHit hit;
	public float distance;
	public GameObject DropCiviliansStartPosition;
	public GameObject DroppingParkingArea;
	public GameObject PickParkingArea;
	public GameObject hurdles, itself;
	/// <summary>
	/// Last frame's failure or game-over state, so that state triggers a reset only on the frame it
	/// turns true.
	/// </summary>
	bool wasOver;

	void Start () {
		PickupCivilians = GameObject.Find ("PickCivilian_Father");
		GameConstants.completeLevel = false;
		hurdles.SetActive (false);
		GameConstants.pickCivilians = false;
		droppingPassenger.SetActive (false);
		DroppingParkingArea.SetActive (false);
		GameConstants.dropCivilian = false;

		Debug.Log ("tag is " + gameObject.name);
		// Seeded at 5 so both movement checks (at least 2 and at least 4) pass on their first
		// frame, before any real distance is measured.
		distance = 5;
	}
	
	void Update () {

		// Resets the run for a new attempt, once when the run ends. civilianActive is held true
		// until waitForCivilian clears it five seconds later, so civilians are not hidden
		// straight away.
		bool over = GameConstants.isMissionFailed || GameConstants.isGameOver;
		if ((over && !wasOver) || GameConstants.completeLevelAllConditions  || GameConstants.pause) {
		
			GameConstants.pause = false;
			PickupCivilians.SetActive (true);
			GameConstants.completeLevelAllConditions = false;
			droppingPassenger.transform.position = GameObject.Find("DropCivilianStartPosition").transform.position;
			PickupCivilians.transform.position = GameObject.Find("PickupCivilianPosition").transform.position;
			GameConstants.civilianActive = true; 
			Debug.Log ("hi mission failed");
			GameConstants.completeLevel = false;
			hurdles.SetActive (false);
			GameConstants.pickCivilians = false;
			DroppingParkingArea.SetActive (false);
			GameConstants.dropCivilian = false;
			Debug.Log ("tag is " + gameObject.tag);
			PickParkingArea.SetActive (true);
			StartCoroutine(waitForCivilian());
			distance = 5;
			Debug.Log (" pause is " + GameConstants.pickCivilians);

		}
		wasOver = over;


		// Distance is measured before each 1 unit/s step, so movement stops once the gap drops
		// under 2. For example, 2.3 still moves and 1.9 stops. It stays stopped until distance is
		// set back to 5.
		if (GameConstants.pickCivilians && distance >=2) {
		
			distance = Vector3.Distance(GameObject.Find("Aircraft").transform.position , GameObject.Find("PickCivilianPosition").transform.position);
			GameObject.Find ("Aircraft").transform.LookAt (GameObject.Find ("lookat").transform.position);
			GameObject.Find ("Aircraft").transform.position = Vector3.MoveTowards (GameObject.Find ("Aircraft").transform.position, GameObject.Find ("PickCivilianPosition").transform.position, 1*Time.deltaTime);

		}

		// Same pattern as the pick leg, but it stops once the aircraft is within 4 units of
		// DropCivilianStartPosition.
		if (GameConstants.dropCivilian && distance >= 4) {
		
			distance = Vector3.Distance(GameObject.Find("Aircraft").transform.position , GameObject.Find("DropCivilianStartPosition").transform.position);
			Debug.Log("distance is " + distance + " constants is " + GameConstants.civilianActive);
			GameObject.Find ("Aircraft").transform.LookAt (GameObject.Find ("lookatdrop").transform.position);
			GameObject.Find ("Aircraft").transform.position = Vector3.MoveTowards (GameObject.Find ("Aircraft").transform.position, GameObject.Find ("DropCivilianStartPosition").transform.position, 1*Time.deltaTime);
			
		}
	}

	void OnTriggerEnter(Collider other){
	
		if (other.tag == "pad" && gameObject.tag == "Parking") {
		
			Debug.Log ("hit name is ");
			DroppingParkingArea.SetActive (true);
			hurdles.SetActive (true);
			// Disabling the collider stops the pad from firing again. waitForCivilian turns it
			// back on after a reset.
			gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Aircraft").GetComponent<Rigidbody>().isKinematic = true;
			GameConstants.pickCivilians = true;
			itself.SetActive(false);
		}

		else if (gameObject.tag == "DropParking" && other.tag == "pad") {
		
			// The pick leg can leave distance under 4, which would block the drop movement in
			// Update, so it is raised again here.
			distance = 5;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Aircraft").GetComponent<Rigidbody>().isKinematic = true;
			GameConstants.dropCivilian = true;
			StartCoroutine(waitforCivilianDropActive());
			itself.SetActive(false);
		}
	}

	/// <summary>
	/// Five seconds after a reset, re-enables both parking colliders by name and hides the dropping
	/// passenger. It then clears civilianActive, which lets PickCivilians hide civilians that are
	/// near their destination.
	/// </summary>
	IEnumerator waitForCivilian(){

		yield return new WaitForSeconds (5);
		GameObject.Find ("PickPassengerParking").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("DropPassengerParking").GetComponent<BoxCollider> ().enabled = true;
		droppingPassenger.SetActive (false);
		GameConstants.civilianActive = false;
	}

	/// <summary>
	/// Shows the dropping passenger 10 seconds after the drop landing, then sets completeLevel 11
	/// seconds later, 21 seconds in all.
	/// </summary>
	IEnumerator waitforCivilianDropActive(){

		yield return new WaitForSeconds (10);
		droppingPassenger.SetActive (true);
		yield return new WaitForSeconds (11);
		GameConstants.completeLevel = true;
	}

}
