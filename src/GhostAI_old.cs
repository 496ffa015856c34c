/*
 * Runs a ghost enemy each frame. Awake picks attack damage and rageTimer from the saved Nights
 * value, Start finds scene objects by name, and Update casts a line to the player. From the first
 * collider hit, Update switches the AIFollow component on the ghost capsule between idle, passive
 * walking, chasing, attacking and door handling. searchTime is public and not set here, so its
 * value comes from the Inspector. agro, rage, sightTimer, volTimer and doorWait hold the state
 * across frames until a lost chase fades out and resets.
 */
using UnityEngine;

public class GhostAI_old : MonoBehaviour
{
	protected RaycastHit hit;
	protected GameObject thePlayer;
	protected GameObject theGhost;
	protected GameObject theGhostGroup;
	protected GameObject theSkeleton;
	protected GameObject theZombie;
	protected GameObject theLight;
	protected GameObject theExit;
	public AudioClip[] sightSound;
	
	protected bool agro = false;
	protected bool attack = false;
	public float sightTimer = 0;
	public float volTimer = 0;
	public float rage = 0;
	public float searchTime;
	protected float idleTimer;
	
	private DoorSound doorSound;
	
	protected int attackDamage;
	
	protected float doorWait;
	protected int health;
	
	public AudioClip rageSound;
	public bool rageTrigger = false;
	
	public float rageTimer;
	protected float dist;
	
	protected float randomMove;
	public bool randomMoveSelected;
	
	/// <summary>
	/// Nights 1 to 6 each have their own damage and rageTimer, and 7 and above share 100 and 20.
	/// With Nights 0 or missing, nothing is set and both stay 0.
	/// </summary>
	void Awake()
	{
		if(PlayerPrefs.GetInt("Nights") == 1)
		{
			attackDamage = 25;
			rageTimer = 90;
		}
		
		if(PlayerPrefs.GetInt("Nights") == 2)
		{
			attackDamage = 30;
			rageTimer = 60;
		}
		
		if(PlayerPrefs.GetInt("Nights") == 3)
		{
			attackDamage = 35;
			rageTimer = 40;
		}
		
		if(PlayerPrefs.GetInt("Nights") == 4)
		{
			attackDamage = 40;
			rageTimer = 20;
		}
		
		if(PlayerPrefs.GetInt("Nights") == 5)
		{
			attackDamage = 45;
			rageTimer = 20;
		}
		
		if(PlayerPrefs.GetInt("Nights") == 6)
		{
			attackDamage = 50;
			rageTimer = 20;
		}
		
		if(PlayerPrefs.GetInt("Nights") >= 7)
		{
			attackDamage = 100;
			rageTimer = 20;
		}
	}
	void Start()
	{
		thePlayer = GameObject.Find("Capsule");
		theGhost = GameObject.Find("Ghost Capsule");
		theGhostGroup = GameObject.Find("Ghost Group");
		theSkeleton = GameObject.Find("skeletonNormal");
		theZombie = GameObject.Find("ZombieLOD1");
		theLight = GameObject.Find("Light");
		theExit = GameObject.Find ("stepladder-fbx");

	}

	void Update()
	{
		dist = Vector3.Distance(theGhost.transform.position, thePlayer.transform.position);
		health = thePlayer.transform.parent.GetComponent<PlayerHealth>().health;
		// The camera yaw swings 30 degrees to either side of the ghost's heading, taking 2.5
		// seconds for each direction.
		theGhost.transform.FindChild("Ghost Camera").eulerAngles = new Vector3(0, Mathf.LerpAngle(theGhost.transform.eulerAngles.y - 30, theGhost.transform.eulerAngles.y + 30, Mathf.PingPong(Time.time / 2.5f, 1.0f)), 0);
		theGhost.audio.volume = volTimer;
		
		//Display visual Line from ghost to player.
		Debug.DrawLine (transform.position, thePlayer.transform.position, Color.red);
		// Runs only while the line from this object hits something and the player's health is
		// above 0.
		if (Physics.Linecast (transform.position, thePlayer.transform.position, out hit) && health > 0)
		{
			// Only the attack flag skips this branch. While attacking, the speed drops to 1
			// instead of 0.
			if(!attack)
			{
				if (!theGhost.GetComponent<AIFollow>().canMove)
				{
					theZombie.transform.animation.Play("idle");
					theZombie.transform.animation["idle"].speed = 0.5f;
					audio.Stop();
					
					if(hit.collider.gameObject.name == "Player" && transform.parent.renderer.IsVisibleFrom(Camera.main) && dist < 7)
					{
						theGhost.GetComponent<AIFollow>().Repath();
						theGhost.GetComponent<AIFollow>().canMove = true;
					}
					else
					{
						theGhost.GetComponent<AIFollow>().canMove = false;
					}
				}
				
				//Ghost Passive Movement Phase
				else if(!agro)
				{
					theGhost.GetComponent<AIFollow>().speed = 2;
					theZombie.transform.animation.Play("walking2InPlace");
					theZombie.transform.animation["walking2InPlace"].speed = 3;
				}
				//Ghost Agro Movement Phase
				else
				{
					//Ghost Walk Stage
					if(PlayerPrefs.GetInt("Nights") == 1 || PlayerPrefs.GetInt("Nights") == 2)
					{
						// Only nights 1 and 2 walk before rage reaches rageTimer. Nights 3 and 4
						// keep whatever speed was last set until then, and nights 5 and above run
						// from the start of a chase.
						if(rage < rageTimer)
						{
							theGhost.GetComponent<AIFollow>().speed = 2;
							theZombie.transform.animation.Play("walking2InPlace");
							theZombie.transform.animation["walking2InPlace"].speed = 3;
						}
					}
					
					//Ghost Run Stage
					if(PlayerPrefs.GetInt("Nights") >= 5 || rage >= rageTimer)
					{
						if(!rageTrigger)
						{
							rageTrigger = true;
							AudioSource.PlayClipAtPoint(rageSound, transform.position);
						}
						
						theGhost.GetComponent<AIFollow>().speed = 4;
						theZombie.transform.animation.Play("RunninInPlace");
						theZombie.transform.animation["RunninInPlace"].speed = 1.5f;
					}
					
					if(!audio.isPlaying)
					{
						audio.Play ();
					}
				}
			}
			else
			{
				theGhost.GetComponent<AIFollow>().speed = 1;
			}
			
			// Only the passive door action sets doorWait. When it drops below zero, the follower
			// may move again.
			if(doorWait > 0)
			{
				doorWait -= Time.deltaTime;
				
				if(doorWait < 0)
				{
					theGhost.GetComponent<AIFollow>().canMove = true;
				}
			}
			else
			{
				// Gives 0 or 1. This class never clears randomMoveSelected, so the follower's move
				// state is chosen once.
				randomMove = Random.Range(0,2);
				
				if(randomMove == 0 && !randomMoveSelected)
				{
					randomMoveSelected = true;
					theGhost.GetComponent<AIFollow>().canMove = true;
				}
				
				if(randomMove == 1 && !randomMoveSelected)
				{
					randomMoveSelected = true;
					theGhost.GetComponent<AIFollow>().canMove = false;
				}
			}
			
			if(hit.collider.gameObject.name == "Player" && !agro && thePlayer.GetComponent<EnemySight>().visible)
			{
				Camera.main.GetComponent<Shake>().shake = 1f;
				audio.PlayOneShot(sightSound[Random.Range(0, sightSound.Length)]);
				theZombie.audio.Play();
				agro = true;
				theGhost.GetComponent<AIFollow>().Resume();
				theGhost.GetComponent<AIFollow>().Repath();
			}
			
			// Each second of sight adds 1 to rage and 0.1 to the volume, which caps at 0.5 after 5
			// seconds. On night 1, for example, 90 seconds of sight switch the ghost to running.
			if(hit.collider.gameObject.name == "Player" && agro && thePlayer.GetComponent<EnemySight>().visible)
			{
				sightTimer = 0;
				
				if(!theGhost.transform.audio.isPlaying)
				{
					theGhost.transform.audio.Play ();
				}
				
				volTimer += Time.deltaTime / 10;
				rage += Time.deltaTime;
				theGhost.GetComponent<AIFollow>().Resume();
				theGhost.GetComponent<AIFollow>().Repath();
			}
			
			// Damage is applied on every frame the player is within 1.5 units while the game has
			// not ended, always with the headbutt animation.
			if(hit.collider.gameObject.name == "Player" && agro && hit.distance <= 1.5f && !theExit.GetComponent<EndGame>().EndStatus)
			{
				attack = true;
				thePlayer.transform.parent.GetComponent<PlayerHealth>().Attack(attackDamage);
				theZombie.transform.animation.CrossFade("headbutt", 0.2f);
			}
			else
			{
				attack = false;
			}
			
			// A chasing ghost knocks within 1.5 units and stops the follower but sets no doorWait.
			if(hit.collider.gameObject.name == "Main Door" && agro)
			{
				if(hit.distance < 1.5f)
				{
					doorSound = hit.transform.parent.GetComponent<DoorSound>();
					
					if(!doorSound.doorOpen)
					{
						//Breaks down the door when in agro.
						theGhost.GetComponent<AIFollow>().canMove = false;
						hit.collider.gameObject.transform.parent.animation.Play("DoorKnock");
					}
				}
			}
			
			// A passive ghost opens a closed door within 2.5 units and waits 3 seconds before
			// moving.
			if(hit.collider.gameObject.name == "Main Door" && !agro)
			{
				if(hit.distance < 2.5f)
				{
					doorSound = hit.transform.parent.GetComponent<DoorSound>();
					
					//Tries opening door when on passive.
					if(!doorSound.doorOpen)
					{
						doorWait = 3;
						theGhost.GetComponent<AIFollow>().canMove = false;
						hit.collider.gameObject.transform.parent.animation.Play("OpenDoor");
					}
				}
			}
			
			//Ghost timer to attack player after line of sight is lost
			if(hit.collider.gameObject.name != "Player" && agro)
			{
				// Without sight only the timers grow; the path is not refreshed here.
				sightTimer += Time.deltaTime;
				volTimer += Time.deltaTime/20;
			}
			
			// After searchTime seconds without sight, the volume fades by 0.05 per second. Once it
			// reaches 0, the chase state resets and the spawner's ghostTimer is set to its
			// ghostRandom.
			if(sightTimer > searchTime)
			{
				agro = false;
				theGhost.GetComponent<AIFollow>().canMove = false;
				theZombie.audio.Stop();
				volTimer -= Time.deltaTime/20;
				
				if(volTimer <= 0)
				{
					theGhost.transform.audio.Stop();
					sightTimer = 0;
					rage = 0;
					rageTrigger = false;
					theGhostGroup.GetComponent<SpawnTimer>().ghostTimer = theGhostGroup.GetComponent<SpawnTimer>().ghostRandom;
				}
			}
		}
		
		//Used to maintain the ghost's volume
		if(volTimer >= 0.5f)
		{	
			volTimer = 0.5f;
		}
		if(volTimer <= 0)
		{
			volTimer = 0;
		}
	}
}
