/*
 * Declares the easing curve kinds and the two game modes.
 */
using UnityEngine;


public enum EasingType 
{
	Step,
	Linear,
	Sine,
	Quadratic,
	Cubic,
	Quartic,
	Quintic
}


public enum GameMode
{
    FreeMode,
    CareerMode
}
