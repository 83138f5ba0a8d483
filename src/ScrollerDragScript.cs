/*
 * Moves a throttle-style scroller up and down a fixed screen column as the player drags it by
 * touch or mouse, and passes its height to both engines. Each frame, Update casts a ray from the
 * HUD camera, and only a hit on a collider tagged "Scroller" goes on to the press or drag
 * handlers. A press stores the offset between the scroller and the pointer. A drag then moves the
 * scroller, clamps its local height to 0..1.7, copies that height to both Engine scripts and picks
 * their state. Start must run first to find the camera and engines, and Reset puts the scroller
 * back at the world height it had at Start.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ScrollerDragScript : MonoBehaviour
{

    Vector3 screenPoint;
    Vector3 offset;
    public GameObject cameraObject;
    private Camera cam;
    public GameObject LEngine;
    public GameObject REngine;
    public GameObject planeObject;
    Engine LEngineScript;
    Engine REngineScript;
    Rigidbody planeObjectRigidbody;
    RaycastHit hit;
    Ray myRay;
    Ray ray;
    Touch touch;
    private int Platform;
    bool isScrollerSelected =false;
    float oldPositionY=0f;
    // Use this for initialization
    void Start()
    {
        // Rays and screen-to-world conversions all use this camera, so a scene without an object
        // named "Hud Camera" fails here.
        cam = GameObject.Find("Hud Camera").GetComponent<Camera>();
        planeObject = GameObject.FindGameObjectWithTag("Aircraft").gameObject;
        LEngine = GameObject.Find("LEngine").gameObject;
        REngine = GameObject.Find("REngine").gameObject;
        // The engine scripts come from the "Dynamics" child of the tagged aircraft, not from the
        // LEngine and REngine objects found above.
        LEngineScript = planeObject.transform.FindChild("Dynamics").FindChild("LEngine").GetComponent<Engine>();
        REngineScript = planeObject.transform.FindChild("Dynamics").FindChild("REngine").GetComponent<Engine>();
        planeObjectRigidbody = planeObject.GetComponent<Rigidbody>();
        // Holds the world y at start, which is the value Reset restores.
        oldPositionY = transform.position.y;
    }
    public void Reset()
    {
        transform.position = new Vector3(transform.position.x, oldPositionY, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                touch = Input.GetTouch(i);
                ray = cam.ScreenPointToRay(touch.position);
                isScrollerSelected = false;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider != null && hit.collider.tag == "Scroller")
                    {
                        // Only Began stores the offset, so a Moved touch without an earlier Began
                        // on the scroller drags with whatever offset is left over.
                        if (touch.phase == TouchPhase.Began)
                        {
                            OnMouseDownEvent(touch.position);
                        }
                        if (touch.phase == TouchPhase.Moved)
                        {
                            OnMouseDragEvent(touch.position);
                        }
                    }
                }
            }
        }
        else
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider != null && hit.collider.tag == "Scroller")
                {
                    // On the press frame, GetMouseButtonDown and GetMouseButton are both true, so
                    // the offset is stored and then used by a drag in the same frame.
                    if (Input.GetMouseButtonDown(0))
                    {

                        OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                    }
                    if (Input.GetMouseButton(0))
                    {
                        OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                    }
                }
            }
        }
    }

    void OnMouseDownEvent(Vector2 touch)
    {

        // The x comes from Utils.getX(74) rather than the pointer and the depth is 10, so only the
        // pointer's y matters. The offset keeps the grab point steady instead of snapping the
        // scroller's centre to the pointer.
        offset = gameObject.transform.position - cam.ScreenToWorldPoint(new Vector3(Utils.getX(74), touch.y, 10));

    }

    void OnMouseDragEvent(Vector2 touch)
    {


        float positiveDistance = 1.7f;
        float negativeDistance = -0f;

        Vector3 targetDrag = new Vector3(Utils.getX(74), touch.y, 10);
        // Adding the stored offset means a pointer that moves 0.3 world units up moves the
        // scroller 0.3 up from where it was grabbed.
        Vector3 curPosition = cam.ScreenToWorldPoint(targetDrag) + offset;

        transform.position = curPosition;

        // Clamping also sets local x and z to 0, keeping the scroller on its track. For example, a
        // local y of 2.0 becomes (0, 1.7, 0).
        if (transform.localPosition.y <= negativeDistance || transform.localPosition.y >= positiveDistance)
        {
            float temp = Mathf.Clamp(transform.localPosition.y, negativeDistance, positiveDistance);
            transform.localPosition = new Vector3(0f, temp, 0f);
        }


        LEngineScript.engineInputValue = transform.localPosition.y;
        REngineScript.engineInputValue = transform.localPosition.y;

        // At a height of 0.2 or below the engines are set to Starting, and above it to Running.
        // For example, 0.15 gives Starting and 0.5 gives Running.
        if (transform.localPosition.y <= (negativeDistance + 0.2f))
        {
            LEngineScript.SetEngineState(Engine.EngineState.Starting);
            REngineScript.SetEngineState(Engine.EngineState.Starting);

        }
        else
        {
            LEngineScript.SetEngineState(Engine.EngineState.Running);
            REngineScript.SetEngineState(Engine.EngineState.Running);
        }


    }



}
