/*
 * GetLevelValue returns levelValues[index], or -1 when no array is set.
 */
using UnityEngine;

public class MissionLevels {

	public int[] levelValues;

	public int GetLevelValue(int index) {
		if(levelValues != null){
			return levelValues[index];
		}
		return -1;
	}
}
