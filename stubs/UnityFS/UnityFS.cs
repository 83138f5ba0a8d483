// Stand-in for the UnityFS flight model (outside code that cannot be had here). A plain stand-in:
// each part holds what the game sets and reports the plane's height; there are no flight physics.
using UnityEngine;

public class Aircraft : MonoBehaviour
{
	public float GetAltitude() { return transform.position.y; }
}

public class Engine : MonoBehaviour
{
	public enum EngineState { Off, Starting, Running }

	public EngineState engineState;
	public float engineInputValue;
	public float velocityValue;
	public Vector3 Thrust;
	public float CurrentRPM;

	public void SetEngineState(EngineState state) { engineState = state; }
}

public class ControlSurface : MonoBehaviour
{
	public float wingInputValue;
}

public class SteerableNosewheel : MonoBehaviour
{
	public float steerInputValue;
}

public class WheelBrake : MonoBehaviour
{
	public bool isBrakeApplied;
}
