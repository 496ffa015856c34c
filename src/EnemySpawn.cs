using UnityEngine;

public class EnemySpawn : MonoBehaviour {
	
	public GameObject[] respawnPoints;
	protected GameObject thePlayer;
	protected GameObject theGhost;
	protected float dist;
	protected float closestDist;
	protected GameObject closestSpawn;
	
	void Awake () 
	{
		respawnPoints = GameObject.FindGameObjectsWithTag("EnemySpawn");
		thePlayer = GameObject.Find("Player");
		theGhost = GameObject.Find("Ghost Capsule");
	}
	
	public void RespawnIt()
	{
		closestDist = Mathf.Infinity;
		foreach (GameObject spawnPoint in respawnPoints)
		{

			dist = Vector3.Distance(spawnPoint.transform.position, thePlayer.transform.position);
			// Each point gets its own random threshold; the nearest point beyond it wins. If none
			// passes, closestSpawn keeps its last value; on the first call the ghost stays where it is.
			if (dist > Random.Range(10f, 90f) && dist < closestDist)
			{
				closestDist = dist;
				closestSpawn = spawnPoint;
			}
		}
		if(closestSpawn != null)
		{
			transform.position = closestSpawn.transform.position;
			transform.rotation = closestSpawn.transform.rotation;
		}
	}
}
