/*
 * Start records the resting local position. While shake is positive, Update jitters the object by
 * up to shake per axis and lowers shake by decrease each second, then snaps back.
 */
using UnityEngine;

public class Shake : MonoBehaviour {
	
	public float shake;
	public float decrease = 1.0f;
	protected Vector3 restPosition;
	
	void Start()
	{
		restPosition = transform.localPosition;
	}
	
	void Update()
	{
		if(shake > 0)
		{
			transform.localPosition = restPosition + new Vector3(Random.Range(-shake, shake), Random.Range(-shake, shake), Random.Range(-shake, shake));
			shake -= decrease * Time.deltaTime;
		}
		else
		{
			shake = 0;
			transform.localPosition = restPosition;
		}
	}
}
