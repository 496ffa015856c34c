/*
 * Holds only a public flag recording whether the door is open.
 */
using UnityEngine;

public class DoorSound : MonoBehaviour {
	
	public bool doorOpen;
}
