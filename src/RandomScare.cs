/*
 * Holds only a static flag, inProgress, shared by every instance.
 */
using UnityEngine;

public class RandomScare : MonoBehaviour {
	
	public static bool inProgress;
}
