/*
 * fadeIn sets alpha to 1; OnGUI then draws shockTexture full-screen, fading it by fadeSpeed per
 * second, two seconds at 0.5.
 */
using UnityEngine;

public class Shock : MonoBehaviour {
	
	public Texture shockTexture;
	public float fadeSpeed = 0.5f;
	protected float alpha;
	
	public void fadeIn()
	{
		alpha = 1f;
	}
	
	void OnGUI()
	{
		if(alpha > 0)
		{
			GUI.color = new Color(1, 1, 1, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), shockTexture);
			alpha -= fadeSpeed * Time.deltaTime;
		}
	}
}
