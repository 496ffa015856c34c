/*
 * Holds only a public flag recording whether the box is unlocked.
 */
using UnityEngine;

public class BoxSound : MonoBehaviour {
	
	public bool boxUnlocked;
}
