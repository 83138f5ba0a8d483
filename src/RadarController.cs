/*
 * Each frame moves the radar over the aircraft's x and z while keeping its own height. It also
 * turns the plane icon around z to match the aircraft's yaw.
 */
using UnityEngine;

public class RadarController : MonoBehaviour {

	public GameObject AircraftModel;
	public GameObject AircraftIdSprite;
	// Use this for initialization
	void Start () {
		AircraftModel = GameObject.Find("AircraftModel");
		AircraftIdSprite = GameObject.Find("planeId");
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.position = new Vector3(AircraftModel.transform.position.x, this.transform.position.y,AircraftModel.transform.position.z);
		AircraftIdSprite.transform.localEulerAngles = new Vector3(0,0,AircraftModel.transform.eulerAngles.y);
	}
}
