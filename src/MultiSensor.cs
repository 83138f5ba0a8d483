/*
 * Reports hurdles that the aircraft passes through, but only when sensor mode is off. On each
 * trigger entry during play and before a crash, an active hurdle with a box or mesh collider has
 * its Hurdle tag passed to AirCraftHandler.CheckMissionStat. The hurdle is then deactivated, so it
 * is reported once.
 */
using UnityEngine;

public class MultiSensor : MonoBehaviour {

	private AirCraftHandler aircraft;
	public bool isEnabled = false;
	private bool failed = false;
	// Use this for initialization
	void Start () {
		this.aircraft = GameObject.FindGameObjectWithTag("AircraftModel").GetComponent<AirCraftHandler>();
		isEnabled = !GameObject.Find("Sensor").GetComponent<Sensor>().isSensorModeEnabled;
	}
	void OnTriggerEnter(Collider collider){
		if(!GameConstants.isGameOver && !GameConstants.isCrashed){
			if(collider.tag == "Hurdle" && isEnabled && collider.gameObject.activeSelf){
				if(collider.GetType() ==  typeof(BoxCollider) || collider.GetType() == typeof(MeshCollider)){
					Debug.Log("Collider Name: " + collider.name);
					if(this.aircraft != null){
						this.aircraft.CheckMissionStat(collider.transform.GetComponent<Hurdle>().tag);					
					}
					collider.transform.gameObject.SetActive(false);
				}
			}
		}
	}
}
