/*
 * Controls one spawned girl apparition. Awake picks a random animation, Start aims her AIFollow at
 * the player, and Update shows her only while she is on screen and the candle is off. She triggers
 * a single scare when she sees the player or an item touches her, then fades her light and is
 * destroyed. On the scare or on despawn, she tells GirlSpawn to clear spawned and restart its
 * timer.
 */
using UnityEngine;

public class Girl : MonoBehaviour
{
	protected GameObject thePlayer;
	protected GameObject girlSpawn;
	protected Transform theLight;
	
	protected float dist;
	
	public LayerMask myLayerMask;
	protected RaycastHit hit;
	
	protected bool shocked;
	protected bool shocked2;
	protected bool playOnce;
	protected bool fadeLight;
	
	public bool visible;
	protected int attackDamage = 25;
	
	protected int ranAnim;
	
	protected float speed = 4.0f;
	
	void Awake()
	{
		// The int overload excludes 3, so 0, 1 or 2 select idle, running or injured walk.
		ranAnim = Random.Range(0, 3);
		
		if(ranAnim == 0)
		{
			transform.animation.Play("idle");
		}
		if(ranAnim == 1)
		{
			transform.animation.Play("running");
		}
		if(ranAnim == 2)
		{
			transform.animation.Play("injured_walk");
		}
	}
	
	void Start()
	{
		thePlayer = GameObject.Find("Capsule");
		girlSpawn = GameObject.Find("Girl Spawner");
		theLight = transform.Find("Directional light");
		theLight.light.enabled = false;
		
		
		transform.GetComponent<AIFollow>().target = GameObject.Find("Player").transform;
		transform.GetComponent<AIFollow>().Repath();
	}
	
	void Update () 
	{
		transform.GetComponent<AIFollow>().Repath();
		//Visibility Control
		if(transform.FindChild("Border").renderer.IsVisibleFrom(Camera.main) && !Candle.candleToggle)
		{
			visible = true;
			transform.FindChild("GirlRorkimaruMesh").renderer.enabled = true;
			transform.FindChild("GirlShortDressMesh").renderer.enabled = true;
			transform.collider.enabled = true;
		}
		else
		{
			visible = false;
			transform.FindChild("GirlRorkimaruMesh").renderer.enabled = false;
			transform.FindChild("GirlShortDressMesh").renderer.enabled = false;
			transform.collider.enabled = false;
		}
		
		//Vision Area
		dist = Vector3.Distance(transform.position, thePlayer.transform.position);
		Debug.DrawLine (transform.position, thePlayer.transform.position, Color.blue);
		
		if(Physics.Linecast (transform.position, thePlayer.transform.position, out hit, myLayerMask))
		{
			if(!Candle.candleToggle)
			{
				//Once the girl has a direct sight to the player, she will get shocked.
				if(hit.collider.gameObject.name == "Player" && visible && !shocked)
				{
					// Only the running pick (1) enables the follower.
					if(ranAnim == 1)
					{
						transform.GetComponent<AIFollow>().canMove = true;
					}
					
					shocked = true;
					theLight.light.enabled = true;
					
				}
			}
		}
		
		// playOnce limits the scare to one pass. Within 6 units, the player also takes 25 damage
		// and the stronger Shock2 plays.
		if(shocked && !playOnce)
		{
			if(dist < 6)
			{
				shocked2 = true;
				girlSpawn.GetComponent<GirlSpawn>().Shock2();
				Camera.main.GetComponent<Shock>().fadeIn();
				thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
			}
			else
			{
				girlSpawn.GetComponent<GirlSpawn>().Shock();
			}
			
			fadeLight = true;
			girlSpawn.GetComponent<GirlSpawn>().spawned = false;
			girlSpawn.GetComponent<GirlSpawn>().timer = 0;
			playOnce = true;
		}
		
		//Despawns the Girl if she is too far from the player.
		if(dist > 20)
		{
			// Beyond 20 units she is removed at once and the spawner is reset, whether or not a
			// scare happened.
			Destroy(transform.gameObject);
			girlSpawn.GetComponent<GirlSpawn>().spawned = false;
			girlSpawn.GetComponent<GirlSpawn>().timer = 0;
		}
		
		//Fading the light and removing the girl afterwards.
		if(fadeLight)
		{
			// The light loses 1 intensity per second, so an intensity of 2 removes her after 2
			// seconds.
			theLight.light.intensity -= 1*Time.deltaTime;
			
			if(theLight.light.intensity <= 0)
			{
				Destroy(transform.gameObject);
			}
		}
		
		// Only the yaw of the look rotation is kept, so she stays upright.
		transform.LookAt(thePlayer.transform);
		transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
		
	}
	
	void OnTriggerEnter(Collider item)
	{
		if(item.collider.name == "ItemCollider" && !shocked && !Candle.candleToggle)
		{
			shocked = true;
		}
	}
}
