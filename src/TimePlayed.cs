/*
 * Accumulates elapsed time and formats it as minutes:seconds; for example, 125.4 gives 2:05.
 */
using UnityEngine;

public class TimePlayed : MonoBehaviour {
	
	public static string textTime;
	protected float timePlayed;
	
	void Update()
	{
		timePlayed += Time.deltaTime;
		textTime = (int)(timePlayed / 60) + ":" + ((int)(timePlayed % 60)).ToString("00");
	}
}
