/*
 * Exercises each gameplay behaviour of the night scene from start to finish. Every test rebuilds
 * the scene with Start for a given night and adjusts objects or fields found by name. It then
 * advances time with Run or RunUntil at 30 frames per second and asserts on the resulting
 * transforms, components and statics. Run presses its key only during its first frame, so a test
 * lights or blows out the candle by passing "c" or "b" to the Run that begins the period being
 * measured. Tests share statics that Start resets, and xunit runs them one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Night;

// One test a job of ../shared/JOBS.md, through the night scene of the example.
public class JobTests
{
	[Fact]
	public void ArtifactSpawnsInTheBoxAndShowsItsDiamondOnceUnlocked()
	{
		Start(1);
		// Shelf Spawn is untagged before any frame runs, so the assertion below can expect the
		// artifact at Box Spawn.
		GameObject.Find("Shelf Spawn").tag = "Untagged";
		Run(1);
		Transform artifact = GameObject.Find("Artifact").transform;
		Assert.Equal(GameObject.Find("Box Spawn").transform.position, artifact.position);
		// Precision 1 compares the yaw to one decimal place.
		Assert.Equal(20, artifact.eulerAngles.y, 1);
		Assert.Null(GameObject.Find("lavendar diamond"));
		Get<BoxSound>("Big_box_Prefab").boxUnlocked = true;
		Run(0.1f);
		Assert.NotNull(GameObject.Find("lavendar diamond"));
	}

	[Fact]
	public void CandleLightsRampsAndBlowsOut()
	{
		Start(3);
		Candle candle = Get<Candle>("Candle");
		Light light = Get<Light>("Light");
		Camera ghostCamera = Get<Camera>("Ghost Camera");
		// Run(5.1f) is 153 frames and "c" is held only on the first, so the candle lights once and
		// these checks read its state about five seconds later.
		Run(5.1f, "c");
		Assert.True(Candle.candleToggle && candle.audio.isPlaying);
		Assert.Equal(2, candle.candleCount);
		Assert.Equal(15, ghostCamera.farClipPlane);
		Assert.InRange(light.range, 6.7f, 6.9f);
		Assert.InRange(light.color.g, 0.62f, 0.65f);
		Assert.InRange(candle.light.intensity, 2, 3);
		// Three frames with "b" held on the first turn the candle off, and light range and clip
		// distance return to 5 and 10.
		Run(0.1f, "b");
		Assert.False(Candle.candleToggle || candle.audio.isPlaying);
		Assert.Equal(5, light.range);
		Assert.Equal(10, ghostCamera.farClipPlane);
	}

	[Fact]
	public void DeadBodyReplaysItsSoundEvery24To28Seconds()
	{
		Start(1);
		Run(0.1f);
		AudioSource flies = Get<AudioSource>("Dead Body");
		Assert.True(flies.isPlaying);
		flies.Stop();
		// After the manual Stop, 23.8 s must pass in silence and the sound must be playing again
		// by 28.1 s, bracketing the 24 to 28 second interval.
		Run(23.8f);
		Assert.False(flies.isPlaying);
		Run(4.3f);
		Assert.True(flies.isPlaying);
	}

	[Fact]
	public void ExitWithTheArtifactFadesOutAndLoadsLevel2()
	{
		Start(1);
		Run(0.1f);
		EndGame exit = Get<EndGame>("stepladder-fbx");
		// After 147 frames on the unlocked exit EndStatus is set while level 0 is still loaded,
		// and six more frames load level 2.
		exit.locked = false;
		GameObject.Find("Player").transform.position = exit.transform.position;
		Run(4.9f);
		Assert.True(exit.EndStatus);
		Assert.Equal(0, Application.loadedLevel);
		Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
		// The player's own collider is not the artifact.
		Assert.Single(Get<Notes>("Notes").foundNotes);
	}

	[Fact]
	public void EnemySightReachesFartherWithACandle()
	{
		Start(1);
		// With the ghost AI disabled, only EnemySight decides visibility, and lighting the candle
		// is what makes the capsule visible.
		Get<GhostAI>("ZombieLOD1").enabled = false;
		Run(0.1f);
		EnemySight sight = Get<EnemySight>("Capsule");
		Assert.False(sight.visible);
		Run(0.1f, "c");
		Assert.True(sight.visible);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GhostGivingUpRespawnsFarFromThePlayer(bool noPointFarEnough)
	{
		Start(1);
		// In the true case every EnemySpawn point is moved to (0,0,5), and the group must then
		// land at (0,0,14) rather than at either position accepted in the false case.
		foreach(GameObject point in noPointFarEnough ? GameObject.FindGameObjectsWithTag("EnemySpawn") : new GameObject[0])
		{
			point.transform.position = new Vector3(0, 0, 5);
		}
		Run(0.1f);
		// The test relies on a sightTimer of 11 making the ghost give up; three frames later
		// ghostTimer lies between 9.8 and 30, and running just past it triggers the respawn.
		Get<GhostAI>("ZombieLOD1").sightTimer = 11;
		SpawnTimer timer = Get<SpawnTimer>("Ghost Group");
		Run(0.1f);
		Assert.InRange(timer.ghostTimer, 9.8f, 30);
		Run(timer.ghostTimer + 0.1f);
		Vector3 group = GameObject.Find("Ghost Group").transform.position;
		Assert.Contains(group, noPointFarEnough ? new[] { new Vector3(0, 0, 14) } : new[] { new Vector3(20, 0, 0), new Vector3(0, 0, 95) });
	}

	[Fact]
	public void FogPlaysOnlyWhileSeen()
	{
		Start(1);
		Run(0.1f);
		ParticleSystem fog = Get<ParticleSystem>("Fog");
		Assert.True(fog.isPlaying);
		GameObject.Find("Player").transform.eulerAngles = new Vector3(0, 180, 0);
		Run(0.1f);
		Assert.False(fog.isPlaying);
	}

	[Fact]
	public void GarbageIsCollectedEvery30thFrame()
	{
		Start(1);
		// This is 29 frames, then a 30th; the generation-2 collection count rises by one on that
		// frame and not again during the next 29.
		Run(29 / 30f);
		int collections = GC.CollectionCount(2);
		Run(1 / 30f);
		Assert.Equal(collections + 1, GC.CollectionCount(2));
		Run(29 / 30f);
		Assert.Equal(collections + 1, GC.CollectionCount(2));
	}

	[Theory]
	[InlineData(1, 25, 90, 2)]
	[InlineData(8, 100, 20, 4)]
	public void GhostSeesChasesAndAttacksByNight(int night, int damage, float rageTimer, float speed)
	{
		Start(night);
		GhostAI ghost = Get<GhostAI>("ZombieLOD1");
		PlayerHealth player = Get<PlayerHealth>("Player");
		// Speed and rage timer are read one frame after the ghost first sees the player, and
		// damage comes from the first hit that RunUntil finds within 20 s.
		GhostSeesThePlayer();
		Run(1 / 30f);
		Assert.Equal(speed, Get<AIFollow>("Ghost Capsule").speed);
		Assert.Equal(rageTimer, ghost.rageTimer);
		RunUntil(() => player.health < 100);
		Assert.Equal(100 - damage, player.health);
		Assert.True(ghost.rage > 0);
		Animation zombie = ghost.animation;
		Assert.True(zombie.IsPlaying("attack") || zombie.IsPlaying("headbutt"));
	}

	[Fact]
	public void OldGhostRunsFromNight5AndSlowsToHeadbutt()
	{
		Start(5);
		GameObject zombie = GameObject.Find("ZombieLOD1");
		zombie.GetComponent<GhostAI>().enabled = false;
		// The old AI is added in code with the new one disabled, so its clips are assigned here.
		GhostAI_old ghost = zombie.AddComponent<GhostAI_old>();
		ghost.sightSound = new AudioClip[] { new AudioClip { name = "sight" } };
		ghost.rageSound = new AudioClip { name = "rage" };
		AIFollow follow = Get<AIFollow>("Ghost Capsule");
		GhostSeesThePlayer();
		Run(1 / 30f);
		Assert.Equal(4, follow.speed);
		RunUntil(() => Get<PlayerHealth>("Player").health < 100);
		// One frame after the hit, health is 10 and speed has dropped to 1 for the headbutt.
		Run(1 / 30f);
		Assert.Equal(10, Get<PlayerHealth>("Player").health);
		Assert.Equal(1, follow.speed);
		Assert.True(zombie.animation.IsPlaying("headbutt"));
	}

	[Fact]
	public void GirlNearThePlayerShocksShakesAndFadesAway()
	{
		// The girl is placed 4 units along z before her first frame; one frame later she has
		// shaken the camera, taken 25 health and reset the spawner.
		GirlSpawn spawner = GirlAt(new Vector3(0, 0, 4));
		GameObject girl = GameObject.Find("Girl(Clone)");
		Run(1 / 30f);
		Assert.Equal(1, Get<Shake>("Main Camera").shake, 1);
		Assert.Equal(75, Get<PlayerHealth>("Player").health);
		Assert.True(girl.transform.Find("Directional light").light.enabled);
		Assert.Equal(180, girl.transform.eulerAngles.y, 1);
		Assert.False(spawner.spawned);
		Assert.InRange(spawner.coolDown, 59, 90);
		Run(1.1f);
		Assert.Null(GameObject.Find("Girl(Clone)"));
	}

	[Fact]
	public void GirlSpawnsAtTheNearestFarPointOnlyWithoutACandle()
	{
		Start(1);
		GirlSpawn spawner = Get<GirlSpawn>("Girl Spawner");
		spawner.minTimer = 1;
		spawner.maxTimer = 2;
		// With timers of 1 to 2 s, three seconds with the candle lit must not spawn her; then both
		// first points are moved to (0,0,2) and the candle blown out, and still nothing spawns
		// until the far point is restored.
		Run(3, "c");
		Assert.Null(GameObject.Find("Girl(Clone)"));
		GameObject[] points = GameObject.FindGameObjectsWithTag("GirlSpawn");
		Vector3 far = points[0].transform.position;
		points[0].transform.position = points[1].transform.position = new Vector3(0, 0, 2);
		Run(0.5f, "b");
		Assert.Null(GameObject.Find("Girl(Clone)"));
		points[0].transform.position = far;
		// RunUntil allows only 0.1 s here.
		RunUntil(() => spawner.spawned, 0.1f);
		Assert.Equal(new Vector3(4, 0, 15.5f), GameObject.Find("Girl(Clone)").transform.position);
	}

	[Theory]
	[InlineData(2, "- - -", "0 4 2")]
	[InlineData(3, "6 4 2", "0 4 2")]
	[InlineData(5, "6 4 2", "6 4 2")]
	[InlineData(6, "1 5 3", "1 5 3")]
	public void HellMaterialsByNightAndHellModeOff(int night, string on, string off)
	{
		// Each row gives the second word of the Room, Pillar and Ceiling-Floor material names, or
		// "-" for none, before and after hellModeOff.
		Start(night);
		Run(0.1f);
		Assert.Equal(on, Materials());
		Get<Hell>("Hell").hellModeOff();
		Assert.Equal(off, Materials());
	}

	static string Materials()
	{
		// Joins, in that order, the second space-separated word of each renderer's shared material
		// name, and a missing material yields "-".
		return string.Join(" ", new[] { "Room", "Pillar", "Ceiling-Floor" }.Select(name => Get<Renderer>(name).sharedMaterial?.name.Split(' ')[1] ?? "-"));
	}

	[Fact]
	public void AutoRotateTurnsDegreesPerSecond()
	{
		Start(1);
		Run(1);
		// After one second the fan's yaw reads 90.
		Assert.Equal(90, GameObject.Find("Ceiling Fan").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void AnalyticsTracksTheNightAndTheEndLevelTime()
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured and restored in finally, so a failing step cannot leave it
		// redirected.
		Console.SetOut(output);
		try
		{
			Start(3);
			Run(2.1f);
			CGoogleAnalytics ga = Get<CGoogleAnalytics>("Game Manager");
			// Reading analytics twice must return the same instance.
			Assert.Same(ga.analytics, ga.analytics);
			// A GoogleTracking named End Level is added at runtime and wired to the manager, and
			// one frame later its event appears in the log.
			GoogleTracking endLevel = new GameObject("End Level").AddComponent<GoogleTracking>();
			endLevel.ga = ga;
			endLevel.screenName = "End Level";
			Run(1 / 30f);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Matches("session start.*\n.*app view Night 3.*\n.*session end", output.ToString());
		Assert.Contains("event Level Times/Time/0:02/1234", output.ToString());
	}
}
