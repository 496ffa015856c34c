/*
 * Gives the body a random heading around the vertical axis, then replays its audio every 24 to 28
 * seconds indefinitely.
 */
using UnityEngine;
using System.Collections;

public class DeadBody : MonoBehaviour {
	
	void Start () 
	{
		transform.rotation = Quaternion.Euler(0, Random.Range(0, 360), 0);
		StartCoroutine(Fly());
	}

	IEnumerator Fly () 
	{
	    while (true)
        {
	        audio.Play();
	        yield return new WaitForSeconds(Random.Range(24f, 28f));
		}
	}
}
