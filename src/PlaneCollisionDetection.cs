/*
 * Ends the game on the first trigger contact with anything not tagged Hurdle, DropParking or
 * Parking. It sets isGameOver and isCrashed, spawns the detonator for five seconds and shows the
 * Crashed / MissionFailed message. It then lowers the root's drag and hides root children 1, 2 and
 * 4 and the first child of child 3. The isGameOver check makes all of this happen once.
 */
using UnityEngine;

public class PlaneCollisionDetection : MonoBehaviour {

	private bool isCollided;
	public GameObject prefab_detonator;
	public void OnTriggerEnter (Collider collider) {
		if(!GameConstants.isGameOver){
			if(collider != null)
			{
				if(collider.tag != "Hurdle" && collider.tag != "DropParking" && collider.tag != "Parking"){
					GameConstants.isGameOver = true;
					GameObject tempObject = (GameObject) Instantiate(prefab_detonator,transform.position,transform.rotation);
					Destroy(tempObject, 5.0f);
					GameConstants.isCrashed = true;
					GameObject.FindGameObjectWithTag("AircraftModel").GetComponent<AirCraftHandler>().ShowMissionStatMessage("Crashed","MissionFailed");
					transform.root.rigidbody.drag = 0.055f;
					transform.root.GetChild(1).gameObject.SetActive(false);
					transform.root.GetChild(2).gameObject.SetActive(false);
					transform.root.GetChild(3).GetChild(0).gameObject.SetActive(false);
					transform.root.GetChild(4).gameObject.SetActive(false);
				}			
			}
		}

	}
}
