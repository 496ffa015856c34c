using UnityEngine;

public static class RendererExtensions {
	
	// True when the renderer lies in front of the camera, within half its field of view and its far clip.
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		Vector3 toRenderer = renderer.transform.position - camera.transform.position;
		return toRenderer.magnitude <= camera.farClipPlane && Vector3.Angle(camera.transform.forward, toRenderer) <= camera.fieldOfView / 2;
	}
}
