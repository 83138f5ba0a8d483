/*
 * Tracks take-off, landing and hurdle passes for the aircraft and reports each one through
 * AirCraftHandler.CheckMissionStat. While the game is neither over nor paused, Update adds 0.05 to
 * a counter on each frame above altitude 6, or on each frame a short downward ray hits a runway. A
 * counter above 3, which takes about 61 frames in a row, marks take-off (stat 6) or, after a
 * take-off, landing (stat 5 or 7). Hurdle triggers report a pass through a BoxCollider, or mark a
 * failure on a MeshCollider, which blocks passes until a 2.5-second timer clears it. Reset clears
 * every flag and counter.
 */
using UnityEngine;

public class Sensor : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    Timer resetTimer;
    public float detectionDistance = 5f;
    public bool isEnter;
    public bool isLeft;
    public bool isTakeOff;
    public bool isLanded=true;
    public bool isTakeOffOnce = false;
    public int count;
    float landingCount=0;
    float takeoffCount = 0;

    public bool isSensorModeEnabled = true;

    AirCraftHandler aircraft;

    bool failed = false;

    // Free mode turns sensor mode off before any Start reads it.
    void Awake()
    {
        if (GameConstants.CurrentGameMode == GameMode.FreeMode)
            isSensorModeEnabled = false;
    }

    // Use this for initialization
    void Start()
    {
        // Each Sensor gets its own cloned timer, which sets how long a failure blocks passes.
        resetTimer = CreateTimer(2.5f);
        aircraft = GameObject.FindGameObjectWithTag("AircraftModel").GetComponent<AirCraftHandler>();
    }

    /// <summary>
    /// if mode is freemode, make MeshColliders boxcolliders for better hit detection
    /// </summary>
    public void ResetAdjustments()
    {
        if (!isSensorModeEnabled)
        {
            // With sensor mode off, each hurdle's own mesh and box colliders are turned off. Only
            // hurdles with children get a new trigger BoxCollider, so in this mode they can only
            // be passed and never fail. Each call adds another BoxCollider.
            GameObject[] hurdles = GameObject.FindGameObjectsWithTag("Hurdle");
            for (int i = 0; i < hurdles.Length; i++)
            {
                Transform hurdle = hurdles[i].transform;
                if (hurdle.GetComponent<MeshCollider>() != null)
                    hurdle.GetComponent<MeshCollider>().enabled = false;
                if (hurdle.GetComponent<BoxCollider>() != null)
                    hurdle.GetComponent<BoxCollider>().enabled = false;

                if (hurdle.childCount > 0)
                {
                    BoxCollider col = hurdle.gameObject.AddComponent<BoxCollider>();
                    col.isTrigger = true;
                }
            }

        }

    }

    /// <summary>
    /// reset function
    /// </summary>
    public void Reset()
    {
        resetTimer.reset();
        failed = false;
        isEnter = false;
        isLeft = false;
        isTakeOff = false;
        isLanded = true;
        isTakeOffOnce = false;
        count = 0;
        landingCount = 0;
        takeoffCount = 0;

    }


    void Update()
    {
        if (!GameConstants.isGameOver && !GameConstants.pausegame)
        {
            // When the timer reports true, the failure and entry flags clear and the timer stops,
            // which lets hurdle passes count again.
            if (resetTimer.Toggle())
            {
                isEnter = false;
                isLeft = false;
                resetTimer.Stop();
                failed = false;
            }

            // detect take off
            if (aircraft.GetAltitude() > 6 && !isTakeOffOnce)
            {
                takeoffCount += 0.05f;
                // Because the else branch runs on every frame after isTakeOffOnce is set,
                // isTakeOff stays true for only the one frame in which it is set.
                if (takeoffCount > 3 && !isTakeOff)
                {
                    takeoffCount = 0;
                    isTakeOff = true;
                    isLanded = false;
                    isTakeOffOnce = true;
                    aircraft.CheckMissionStat(6);
                }
            }
            else
            {
                // Dropping to altitude 6 or below for a single frame restarts the take-off count
                // from 0.
                takeoffCount = 0;
                isTakeOff = false;
            }

            // ground detection
            if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.down), out hit, 1.2f))
            {
                if (hit.collider != null)
                {
                    if (hit.collider.tag == "Runway" || hit.collider.tag == "ShipRunway")
                    {
                        landingCount += 0.05f;
                        // Runway contact before any take-off keeps adding to landingCount without
                        // reporting. The count resets only when the ray hits nothing.
                        if (landingCount > 3 && isTakeOffOnce)
                        {
                            landingCount = 0;
                            isLanded = true;
                            isTakeOffOnce = false;
                            Debug.Log(" Landed ");
                            // Stat 5 is reported for a land runway and stat 7 for a ship runway.
                            if (hit.collider.tag == "Runway")
                            {
                                aircraft.CheckMissionStat(5);
                            }
                            else if (hit.collider.tag == "ShipRunway")
                            {
                                aircraft.CheckMissionStat(7);
                            }
                        }
                    }
                }
            }

            else
            {
                // Any frame without ground in range clears isLanded and restarts the landing
                // count.
                isLanded = false;
                landingCount = 0;
            }
        }
    }



    void OnTriggerEnter(Collider collider)
    {

        if (!isEnter && collider.tag == "Hurdle")
        {
            // The exact runtime type decides the outcome: touching the hurdle's MeshCollider
            // counts as a failure and starts the timer.
            if (collider.GetType() == typeof(MeshCollider))
            {
                failed = true;
                Debug.Log("Failed");
                resetTimer.StartTimer();
            }
            else if (collider.GetType() == typeof(BoxCollider) && !failed)
            {

                Debug.Log("Sensor Collider Name: " + collider.name);
                isEnter = false;

                if (aircraft != null)
                {
                    if (collider.gameObject.activeSelf)
                        aircraft.CheckMissionStat(collider.transform.GetComponent<Hurdle>().tag);
                    else Debug.Log("Issue Pakra gaya ");
                }

                // In sensor mode the whole hurdle, which is the collider's parent, is hidden. With
                // sensor mode off only the collider's own object is hidden.
                if (isSensorModeEnabled)
                    collider.transform.parent.gameObject.SetActive(false);
                if (!isSensorModeEnabled)
                    collider.transform.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Creates a timer instantition
    /// </summary>
    Timer CreateTimer(float delay_)
    {
        // Clones the scene object named "Timer" at the origin, so that object must exist when
        // Start runs.
        GameObject gameFailedTimer = (GameObject)Instantiate(GameObject.Find("Timer").gameObject, Vector3.zero, Quaternion.identity);
        Timer t = (Timer)gameFailedTimer.GetComponent("Timer") as Timer;
        t.SetTimeDuration(delay_);
        return t;
    }

}
