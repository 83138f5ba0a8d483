/*
 * Runs a level-selection strip that the player drags sideways and taps to pick a level. Start
 * clamps the strip's x position and hooks up the Back, Fly and locked-dialog OK buttons. It then
 * adds a Level component to each child named Level1, Level2 and so on, giving it a zero-based tag
 * and marking it locked, with an overlay, when its index is past the saved unlocked count.
 * OnMouseDown and OnMouseDrag move the strip with the pointer. On release, Update raycasts through
 * the pointer and either shows the locked dialog or moves the hover marker onto the level and
 * stores its tag in GameConstants.levelNo. The shared disableSelection flag stops a drag or a
 * dialog dismissal from counting as a tap.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	private Vector3 startingPoint;
	private Vector3 screenPoint;
	private Vector3 offset;
	private Vector3 scanPos;
	private Vector3 diff;
	private float oldPoint;
	private float dragIncrement;
	public Camera cam;
	private bool disableSelection;
	private Transform[] LevelsArray;
	public GameObject BackButton;
	public GameObject FlyButton;
	private GameObject HoverSprite;	
	public GameObject LevelLength;
	public GameObject Prefab_LockedBg;
	private GameObject ButtonSoundObject;
	private int unlockedLevels = 3;
	public GameObject LockedDialog;
	public GameObject LockedDialogOkButton;
	private SceneSwitcher sceneSwitcher;
	RaycastHit[] hits;
	// Use this for initialization
	void Start () {
		sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		ButtonSoundObject = GameObject.Find("ButtonSoundObject");
		this.transform.position = new Vector3(Mathf.Clamp(this.transform.position.x,-178f,-100f),this.transform.position.y,this.transform.position.z);
		GameConstants.levelNo = 0;
		BackButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(BackButton_OnClick);
		FlyButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(FlyButton_OnClick);
		HoverSprite = GameObject.Find("Hover");
		LevelLength= GameObject.Find("LevelLength").transform.parent.gameObject;
		LockedDialog = GameObject.Find("LockedDialog").gameObject;
		LockedDialogOkButton = GameObject.Find("LockedDialogOkButton").gameObject;
		LockedDialogOkButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(LockedDialogOkButton_OnClick);
		LockedDialog.SetActive(false);
		// A missing key reads as 0, so only Level1 starts unlocked. A saved 2 unlocks Level1 to
		// Level3, because the test below is i > unlockedLevels.
		unlockedLevels = PlayerPrefs.GetInt("unlockedlevels",0);
		for (int i=0; i < transform.childCount; i++) {
			// Children are found by the names Level1, Level2 and so on, checked up to the child
			// count; a name that is not found is skipped.
			Transform trans = transform.FindChild ("Level"+(i + 1));
			if(trans != null)
			{				
				Level temp  = trans.gameObject.AddComponent<Level>();
				// The tag is zero-based, so Level1 gets 0, and that value becomes
				// GameConstants.levelNo when the level is picked.
				temp.tag = i; 
				if (i > unlockedLevels) {
					
					GameObject ls = Instantiate (Prefab_LockedBg, Vector3.zero, Quaternion.identity) as GameObject;
					ls.transform.parent = temp.transform;
					ls.transform.localPosition = new Vector3 (0, 0, 0);
					temp.isLocked = true;
				}
				else
				{
					temp.isLocked = false;
				}
			}
		}
	}
	public void LockedDialogOkButton_OnClick(GameObject sender){
		LockedDialog.SetActive(false);
		// Setting the flag makes the release of this same tap skip level selection in
		// OnMouseUpEvent, which then clears the flag.
		disableSelection = true;
		FlyButton.GetComponent<DialogButton>().SetActive(true);
		BackButton.GetComponent<DialogButton>().SetActive(true);
	}
	public void ShowLockedDialog(){
		LockedDialog.SetActive(true);
		FlyButton.GetComponent<DialogButton>().SetActive(false);
		BackButton.GetComponent<DialogButton>().SetActive(false);
	}
	public void FlyButton_OnClick(GameObject sender){
		ButtonSoundObject.audio.Play();
		Application.LoadLevel("Game");
		
	}
	public void BackButton_OnClick(GameObject sender){
		ButtonSoundObject.audio.Play();
		this.sceneSwitcher.LoadModeSelectionScene(this.sceneSwitcher.GetLevelSelectionScene());
	}
	void OnMouseDown()
	{
		if(LockedDialog.activeSelf)
			return;
		scanPos = this.transform.position;
		screenPoint = cam.WorldToScreenPoint(scanPos);
		// offset keeps the grabbed point under the pointer instead of snapping the strip to it.
		offset = scanPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));		
		oldPoint = Input.mousePosition.x;
	}
	
	void OnMouseDrag()
	{
		if(LockedDialog.activeSelf)
			return;
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
		// OnMouseDrag calls OnMouseDown at its end, so oldPoint is refreshed every frame. This
		// test therefore compares each frame's x step against 1.3 pixels.
		if (Mathf.Abs (Input.mousePosition.x - oldPoint) >= 1.3f) {
			disableSelection = true;
		}
		
		Vector3 curPosition =  cam.ScreenToWorldPoint(curScreenPoint) + offset;
		// x stays between the x of LevelLength's first child and -100.
		this.transform.position = new Vector3(Mathf.Clamp(curPosition.x,LevelLength.transform.GetChild(0).transform.position.x,-100f),this.transform.position.y,this.transform.position.z);			
		OnMouseDown();
	}
	
	void Update(){
		if (Input.GetMouseButtonUp (0)) {
			if(LockedDialog.activeSelf){
				return;
			}
			// The strip's own collider is switched off just for the raycast, so it is left out of
			// the hits.
			this.transform.GetComponent<BoxCollider>().enabled = false;
			OnMouseUpEvent();
			this.transform.GetComponent<BoxCollider>().enabled = true;
		}
		
	}
	void OnMouseUpEvent(){
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		oldPoint = Input.mousePosition.x;
		hits = Physics.RaycastAll(ray);
		for (int i = 0; i < hits.Length; i++) {
			RaycastHit hit = hits[i];
			if(hit.collider != null)
			{
				if(hit.collider.tag == "Level" && !disableSelection){
					ButtonSoundObject.audio.Play();					
					if(hit.collider.GetComponent<Level>().isLocked){
						
						ShowLockedDialog();
					}
					else
					{
						Vector3 levelPosition = hit.collider.transform.position;
						HoverSprite.transform.parent = hit.collider.transform;
						HoverSprite.transform.localPosition = new Vector3(0,0,0);						
						GameConstants.levelNo = hit.collider.GetComponent<Level>().tag;
					}
				}
			}
		}
		disableSelection = false;
		
	}

}
