/*
 * Build empties the engine's scene and saves the night number under the PlayerPrefs key Nights. It
 * then creates each object through Make and fills the public fields and links that the scripts
 * read. Objects are tied by parents, tags and direct references: the ghost's AIFollow targets the
 * player, the spawner holds the inactive girl, and GoogleTracking points at the analytics
 * component beside it. Clip and the blank texture give named empty assets, so printed lines still
 * say which sound played.
 */
using UnityEngine;

// Does the engine's part: lays out the night scene with the names, tags, parents and inspector
// values that the scripts look up. Clips, materials and textures are named blanks.
public static class NightScene
{
	/// <summary>
	/// Layer number given to the player; the girl's mask 1 &lt;&lt; 8 = 256 selects only this
	/// layer.
	/// </summary>
	public const int PlayerLayer = 8;

	public static void Build(int night)
	{
		// Clear comes first so a repeated Build starts from an empty scene and clock; PlayerPrefs
		// outlive Clear, so Nights keeps the value written next.
		Engine.Clear();
		PlayerPrefs.SetInt("Nights", night);
		Texture blank = new Texture { name = "blank" };

		GameObject player = Make("Player", 0, 0, null);
		player.layer = PlayerLayer;
		player.AddComponent<Collider>();
		player.AddComponent<PlayerHealth>();
		GameObject capsule = Make("Capsule", 0, 0, player);
		capsule.AddComponent<EnemySight>();
		capsule.AddComponent<Renderer>();
		GameObject mainCamera = Make("Main Camera", 0, 0, player);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<Shake>();
		mainCamera.AddComponent<Shock>().shockTexture = blank;
		mainCamera.AddComponent<EndFade>().fadeTexture = blank;
		GameObject candleObject = Make("Candle", 0.3f, 0.3f, player);
		Candle candle = candleObject.AddComponent<Candle>();
		candle.candleCount = 3;
		candle.strikingMatch = Clip("striking match");
		candle.blowOut = Clip("blow out");
		candle.button = new GUIStyle();
		candle.button2 = new GUIStyle();
		candle.normalLight = new Color32(90, 90, 120, 255);
		candle.candleLight = new Color32(255, 170, 80, 255);
		candleObject.AddComponent<Light>();
		candleObject.AddComponent<AudioSource>().clip = Clip("candle burning");
		// The artifact's collider, carried by the player.
		Make("ItemCollider", 0, 0, player).AddComponent<Collider>().radius = 0.2f;
		Make("Light", 0, 0, null).AddComponent<Light>();

		GameObject ghostGroup = Make("Ghost Group", 0, 14, null);
		ghostGroup.AddComponent<SpawnTimer>();
		ghostGroup.AddComponent<EnemySpawn>();
		GameObject ghost = Make("Ghost Capsule", 0, 14, ghostGroup);
		ghost.AddComponent<AIFollow>().target = player.transform;
		ghost.AddComponent<AudioSource>().clip = Clip("ghost breathing");
		ghost.AddComponent<Renderer>();
		// Through IsVisibleFrom, a renderer counts as seen by this camera only within 10 units and
		// 30 degrees of its forward, which is half the default 60-degree view.
		Make("Ghost Camera", 0, 14, ghost).AddComponent<Camera>().farClipPlane = 10;
		GameObject zombie = Make("ZombieLOD1", 0, 14, ghost);
		zombie.AddComponent<Animation>();
		zombie.AddComponent<AudioSource>().clip = Clip("zombie moan");
		GhostAI ghostAI = zombie.AddComponent<GhostAI>();
		ghostAI.sightSound = new AudioClip[] { Clip("sight 1"), Clip("sight 2") };
		ghostAI.rageSound = Clip("rage");
		// The turn comes after the children were made, and they inherit the 180 degrees because
		// Euler angles add down the hierarchy; forward becomes (0, 0, -1), facing from z = 14
		// toward the player at the origin.
		ghost.transform.eulerAngles = new Vector3(0, 180, 0);
		Make("skeletonNormal", 8, 20, null);
		Make("Enemy Spawn", 20, 0, null).tag = "EnemySpawn";
		Make("Enemy Spawn", 0, 95, null).tag = "EnemySpawn";
		Make("Enemy Spawn", -100, 0, null).tag = "EnemySpawn";

		GameObject exit = Make("stepladder-fbx", 0, -6, null);
		exit.AddComponent<EndGame>();
		// With the player's default radius 0.5, this trigger of radius 1 sends OnTriggerEnter once
		// the centres are under 1.5 apart, e.g. with the player at z = -4.6 on x = 0.
		Collider exitCollider = exit.AddComponent<Collider>();
		exitCollider.isTrigger = true;
		exitCollider.radius = 1;
		Make("Notes", 0, 0, null).AddComponent<Notes>();

		GameObject spawner = Make("Girl Spawner", 0, 0, null);
		GirlSpawn girlSpawn = spawner.AddComponent<GirlSpawn>();
		spawner.AddComponent<AudioSource>();
		girlSpawn.shock = Clip("shock");
		girlSpawn.shock2 = Clip("shock 2");
		girlSpawn.nervousbreathe = Clip("nervous breathing");
		girlSpawn.breathe = Clip("breathing");
		girlSpawn.minTimer = 5;
		girlSpawn.maxTimer = 10;
		GameObject girl = Make("Girl", 0, 0, null);
		// Inactive, so Find, the tag searches, the frame's scripts and the trigger checks skip
		// her, and through activeInHierarchy all her children too.
		girl.SetActive(false);
		girl.AddComponent<Girl>().myLayerMask = 1 << PlayerLayer;
		AIFollow girlFollow = girl.AddComponent<AIFollow>();
		// She stays put until Resume sets canMove; with no target, Repath leaves the destination
		// at the origin.
		girlFollow.canMove = false;
		girlFollow.speed = 4;
		girl.AddComponent<Animation>();
		girl.AddComponent<Collider>().isTrigger = true;
		Make("Border", 0, 0, girl).AddComponent<Renderer>();
		Make("GirlRorkimaruMesh", 0, 0, girl).AddComponent<Renderer>();
		Make("GirlShortDressMesh", 0, 0, girl).AddComponent<Renderer>();
		Make("Directional light", 0, 0, girl).AddComponent<Light>();
		girlSpawn.theGirl = girl;
		Make("Girl Spawn", 4, 15.5f, null).tag = "GirlSpawn";
		Make("Girl Spawn", 0, -18, null).tag = "GirlSpawn";

		// The innermost Make runs first, so each parent exists before its child; Shelf and Shelf
		// Spawn both sit at (5, 0, 5), Rooms at the origin.
		Make("Shelf Spawn", 5, 5, Make("Shelf", 5, 5, Make("Rooms", 0, 0, null))).tag = "ItemSpawn";
		GameObject box = Make("Big_box_Prefab", -5, 5, null);
		box.AddComponent<BoxSound>();
		Make("Box Spawn", -5, 5, Make("Box Inside", -5, 5, box)).tag = "ItemSpawn";
		GameObject artifact = Make("Artifact", 0, 0, null);
		artifact.AddComponent<Artifact>();
		Make("lavendar diamond", 0, 0, artifact).AddComponent<Renderer>();
		GameObject door = Make("Door Frame", 10, 0, null);
		door.AddComponent<DoorSound>();
		door.AddComponent<Animation>();
		Make("Main Door", 10, 0, door).AddComponent<Collider>();

		Hell hell = Make("Hell", 0, 0, null).AddComponent<Hell>();
		hell.materials = new Material[7];
		// The bound must match the array length of 7 so that every slot gets a material.
		for(int i = 0; i < 7; i++)
		{
			hell.materials[i] = new Material { name = "material " + i };
		}
		Make("Ceiling-Floor", 0, 0, null).AddComponent<Renderer>();
		GameObject pillar = Make("Pillar", 2, 2, null);
		pillar.tag = "Pillar";
		pillar.AddComponent<Renderer>();
		GameObject room = Make("Room", 0, 0, null);
		room.tag = "Map";
		room.AddComponent<Renderer>();

		GameObject fog = Make("Fog", 0, 5, null);
		fog.AddComponent<Fog>();
		fog.AddComponent<ParticleSystem>();
		fog.AddComponent<Renderer>();
		GameObject deadBody = Make("Dead Body", 3, 8, null);
		deadBody.AddComponent<DeadBody>();
		deadBody.AddComponent<AudioSource>().clip = Clip("flies");
		Make("Ceiling Fan", 0, 3, null).AddComponent<MC_AutoRotate>().rotation = new Vector3(0, 90, 0);
		GameObject manager = Make("Game Manager", 0, 0, null);
		manager.AddComponent<GarbageCollectManager>();
		manager.AddComponent<TimePlayed>();
		CGoogleAnalytics analytics = manager.AddComponent<CGoogleAnalytics>();
		analytics.profileId = "UA-00000000-1";
		analytics.appname = "Program";
		GoogleTracking tracking = manager.AddComponent<GoogleTracking>();
		tracking.ga = analytics;
		tracking.screenName = "Night";
	}

	/// <summary>
	/// Parenting comes before placing, so the world position is always (x, 0, z) whatever the
	/// parent. The Transform stores the difference: Ghost Camera at (0, 14) under the ghost at (0,
	/// 14) gets a zero local offset.
	/// </summary>
	static GameObject Make(string name, float x, float z, GameObject parent)
	{
		GameObject made = new GameObject(name);
		if(parent != null)
		{
			made.transform.parent = parent.transform;
		}
		made.transform.position = new Vector3(x, 0, z);
		return made;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
