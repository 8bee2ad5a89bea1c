/*
 * Ordered block numbers read one by one to choose level segments.
 */
using UnityEngine;

public class Level_02_FloorArray : MonoBehaviour 
{
	public int[] floorArray = {1, 2, 3, 4, 5, 15, 7, 8, 9, 10, 
		6, 15, 12, 13, 14, 11,
		2, 15, 5, 4, 1, 6, 7, 8, 15, 8, 4, 5, 16, 17};
}
