using UnityEngine;

public static class Utils {

	// The screen x at that percent of the screen's width.
	public static float getX(float percent) {
		return Screen.width * percent / 100f;
	}
}
