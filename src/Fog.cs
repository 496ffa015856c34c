/*
 * Plays this particle system only while IsVisibleFrom reports the main camera sees it.
 */
using UnityEngine;

public class Fog : MonoBehaviour {

	void Update ()
	{
		if(!transform.particleSystem.renderer.IsVisibleFrom(Camera.main))
		{
			transform.particleSystem.Stop();
		}
		else
		{
			transform.particleSystem.Play();
		}
	}
}
