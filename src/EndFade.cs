/*
 * Once fadeOut is called, OnGUI draws fadeTexture in black over the whole screen, raising its
 * opacity each frame until it is fully opaque; the class never clears fading.
 */
using UnityEngine;

public class EndFade : MonoBehaviour {
	
	public Texture fadeTexture;
	public float fadeSpeed = 0.25f;
	protected float alpha;
	protected bool fading;
	
	public void fadeOut()
	{
		fading = true;
	}
	
	void OnGUI()
	{
		if(fading)
		{
			// Black rises from clear to opaque over four seconds.
			alpha = Mathf.Clamp01(alpha + fadeSpeed * Time.deltaTime);
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
		}
	}
}
