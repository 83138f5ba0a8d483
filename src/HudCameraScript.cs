/*
 * Drives the two rear wheel brakes from a brake button on the HUD, frame by frame. Start must run
 * first: it caches the HUD camera, the WheelBrake components on the aircraft's left and right
 * wheels, the button's SpriteRenderer and its normal sprite. Each Update first releases both
 * brakes. It then casts a ray from the HUD camera through every touch on Android, or through the
 * mouse on other platforms. The brakes go back on for that frame only if a ray hits a collider
 * tagged Brake; with the mouse, the left button must also be held. Lifting the finger or the mouse
 * button puts the normal sprite back on the button.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour {
	public GameObject breakButton;
	private WheelBrake wheelBrakeBackLeftObject;
	private WheelBrake wheelBrakeBackRightObject;
	
	public GameObject wheelColliderBackLeft;
	public GameObject wheelColliderBackRight;
	public GameObject cameraObject;
	private Camera cam;
	private RaycastHit hit;
	private Ray myRay;
	private Ray ray;
	private Touch touch;
	private int Platform;
	private Sprite brakeNormalSprite;
	private Sprite brakePressedSprite;
	private SpriteRenderer brakeButtonRenderer;
	private bool applyBrake = false;
	public GameObject PlaneModel;
	// Use this for initialization
	void Start () {
		cam= GameObject.Find("Hud Camera").GetComponent<Camera>();
		// These lookups go through the PlaneModel set in the Inspector. The tag lookup at the end
		// of Start replaces that reference only afterwards.
		wheelBrakeBackLeftObject = PlaneModel.transform.root.transform.FindChild("Wheels").FindChild("WheelLeft").GetComponent<WheelBrake>();
		wheelBrakeBackRightObject = PlaneModel.transform.root.transform.FindChild("Wheels").FindChild("WheelRight").GetComponent<WheelBrake>();
		Platform = (int)Application.platform;
		brakeNormalSprite = (Sprite)Resources.Load("2D/GamePlay/Break", typeof(Sprite));
		brakePressedSprite = (Sprite)Resources.Load("2D/GamePlay/Break1", typeof(Sprite));
		brakeButtonRenderer = breakButton.GetComponent<SpriteRenderer>();
		PlaneModel = GameObject.FindGameObjectWithTag("Aircraft");
	}
	
	// Update is called once per frame
	void Update () {
		// Because the brakes are released first, they stay on only while a hit is found in the
		// current frame. Moving off the button releases them on the next frame.
		ApplyBrakes(false);
		applyBrake = false;
		if(Application.platform == RuntimePlatform.Android)
		{
			
			for(int i = 0; i < Input.touchCount; i++)
			{
				touch = Input.GetTouch(i);
				ray = cam.ScreenPointToRay(touch.position);
				if (Input.touchCount == 0){
					touchEndFunctions(hit);
				}				
				if (Physics.Raycast(ray, out hit) && hit.collider != null)
				{
					if(hit.collider.tag=="Brake")
					{
						applyBrake = true;	
						if(touch.phase == TouchPhase.Ended)
						{						
							touchEndFunctions(hit);
						}					
					}						
				}				
			}
			if(applyBrake)
			{
				Debug.Log("Brakes Applied");
				ApplyBrakes(true);
				touchDownFunctions(hit);
			}			
		}
		else
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit) && hit.collider != null)
			{
				if(hit.collider.tag=="Brake" && (Input.GetMouseButton(0))){
					applyBrake = true;
				}
			}
			if(applyBrake)
			{
				ApplyBrakes(true);
				touchDownFunctions(hit);
			}
			if (Input.GetMouseButtonUp(0)){
				brakeButtonRenderer.sprite = brakeNormalSprite;
			}			
		}
		
	}
	
	void ApplyBrakes(bool applyNow)
	{
		// Both rear wheels are always set to the same state.
		wheelBrakeBackLeftObject.isBrakeApplied = applyNow;
		wheelBrakeBackRightObject.isBrakeApplied = applyNow;
	}
	
	void touchDownFunctions(RaycastHit mhit){
		if(mhit.collider != null)
		{
			if(mhit.collider.gameObject == breakButton.gameObject)
			{
				
			}            				
		}
	}	
	void touchEndFunctions(RaycastHit mhit){	
		brakeButtonRenderer.sprite = brakeNormalSprite;
		
	}	
	
}
