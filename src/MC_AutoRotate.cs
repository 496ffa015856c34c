using UnityEngine;

public class MC_AutoRotate : MonoBehaviour {
	
	public Vector3 rotation;
	
	// Update is called once per frame
	void Update ()
	{
		// Rotation is degrees per second about world axes, so it does not follow the object's own
		// tilt.
		transform.Rotate(rotation * Time.deltaTime, Space.World);
	}
}
