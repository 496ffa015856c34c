/*
 * Holds only a static flag, theMap, shared by every instance.
 */
using UnityEngine;

public class MapCam : MonoBehaviour {
	
	public static bool theMap;
}
