/*
 * Spawns one girl at a time near the player. A timer counts up to a random spawnTimer. Once it is
 * reached, no girl is out, the cooldown has run out and the candle is off, the girl prefab is
 * placed at a chosen spawn point. Shock and Shock2 are called by the girl and each sets a 60 to 90
 * second cooldown.
 */
using UnityEngine;

public class GirlSpawn : MonoBehaviour 
{
	public GameObject[] respawnPoints;
	protected GameObject closestSpawn;
	
	protected GameObject thePlayer;
	public GameObject theGirl;
	
	protected float closestDist = Mathf.Infinity;
	protected float dist;

	public AudioClip shock;
	public AudioClip shock2;
	public AudioClip nervousbreathe;
	public AudioClip breathe;
	public float timer;
	protected float spawnTimer;
	
	public bool spawned;
	
	public float minTimer;
	public float maxTimer;
	public float coolDown;
	
	void Awake()
	{
		respawnPoints = GameObject.FindGameObjectsWithTag("GirlSpawn");
		thePlayer = GameObject.Find("Player");
		spawnTimer = Random.Range(minTimer, maxTimer);
	}
	
	void Update () 
	{
		if(timer <= spawnTimer)
		{
			timer += Time.deltaTime;
		}
		
		coolDown -= Time.deltaTime;
		
		if(timer >= spawnTimer && !spawned && coolDown < 0 && !Candle.candleToggle)
		{
			foreach(GameObject respawn in respawnPoints)
		    {
				dist = Vector3.Distance(respawn.transform.position, thePlayer.transform.position);
				
				// Each point gets a fresh random minimum of between 3–8 and 15 units, so the
				// nearest point beyond a random distance wins.
				if(dist > Random.Range(Random.Range(3f, 8f), 15f) && dist < closestDist)
				{
					closestDist = dist;
					closestSpawn = respawn;
				}
			}
			
			//Spawns the girl at the nearest possible spawn point around the player
			if(closestSpawn != null)
			{
				Instantiate(theGirl, closestSpawn.transform.position, closestSpawn.transform.rotation);
				spawned = true;
				spawnTimer = Random.Range(minTimer, maxTimer);
			}
			
			//Resets the closest distance
			closestDist = Mathf.Infinity;
			
		} 
	}
	
	public void Shock()
	{
		audio.PlayOneShot(shock, 1f);
		audio.PlayOneShot(nervousbreathe, 1f);
		coolDown = Random.Range(60f, 90f);
	}
	
	public void Shock2()
	{
		Camera.main.GetComponent<Shake>().shake = 1f;
		audio.PlayOneShot(shock2, 1f);
		audio.PlayOneShot(breathe, 1f);
		coolDown = Random.Range(60f, 90f);
	}
}
