using UnityEngine;

public class SpawnTimer : MonoBehaviour {
	
	public float ghostTimer;
	public float ghostRandom;
	
	void Awake()
	{
		ghostRandom = Random.Range(10f, 30f);
	}
	
	void Update()
	{
		// Counts down once GhostAI gives up its search, then respawns the ghost group.
		if(ghostTimer > 0)
		{
			ghostTimer -= Time.deltaTime;
			
			if(ghostTimer <= 0)
			{
				GetComponent<EnemySpawn>().RespawnIt();
				ghostRandom = Random.Range(10f, 30f);
			}
		}
	}
}
