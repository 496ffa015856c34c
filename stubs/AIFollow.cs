// Small working replacement for the pathfinding package's AIFollow: with no navigation mesh here it
// walks straight at the destination on the ground plane instead of along a searched path.
using UnityEngine;

public class AIFollow : MonoBehaviour
{
	public Transform target;
	public float speed = 3;
	public bool canMove = true;
	protected Vector3 destination;
	protected float repathTimer;

	void Start()
	{
		Repath();
	}

	// Takes the target's present position as the destination; repeats by itself once a second.
	public void Repath()
	{
		repathTimer = 1;
		if(target != null)
		{
			destination = target.position;
		}
	}

	public void Resume()
	{
		canMove = true;
	}

	void Update()
	{
		repathTimer -= Time.deltaTime;
		if(repathTimer <= 0)
		{
			Repath();
		}
		Vector3 toDestination = destination - transform.position;
		toDestination.y = 0;
		// Stops about one unit short of the destination.
		if(canMove && toDestination.magnitude > 1)
		{
			transform.position += toDestination.normalized * Mathf.Min(speed * Time.deltaTime, toDestination.magnitude - 1);
		}
	}
}
