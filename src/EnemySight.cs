using UnityEngine;

public class EnemySight : MonoBehaviour {
	
	protected GameObject Ghost;
	public bool visible;
	// Use this for initialization
	void Start () 
	{
		Ghost = GameObject.Find("Ghost Camera");
	}

	void Update () 
	{
		// Recomputed every frame against the ghost camera found in Start.
		if(renderer.IsVisibleFrom(Ghost.camera))
		{
			visible = true;
		}
		else
		{
			visible = false;		
		}
	}
}
