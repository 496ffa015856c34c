/*
 * Sets visible every frame to what IsVisibleFrom reports for this renderer and the Ghost Camera.
 */
using UnityEngine;

public class EnemySight : MonoBehaviour {
	
	protected GameObject ghostCamera;
	public bool visible;
	// Use this for initialization
	void Start () 
	{
		ghostCamera = GameObject.Find("Ghost Camera");
	}

	void Update () 
	{
		if(renderer.IsVisibleFrom(ghostCamera.camera))
		{
			visible = true;
		}
		else
		{
			visible = false;		
		}
	}
}
