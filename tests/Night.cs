using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the example's night scene and runs it as the engine would, one frame at a time.
static class Night
{
	public static void Start(int night)
	{
		// Statics outlive a scene, as in the engine.
		Candle.candleToggle = Candle.candleEnding = MapCam.theMap = RandomScare.inProgress = false;
		NightScene.Build(night);
	}

	// Holds key during the first frame.
	public static void Run(float seconds, string key = null)
	{
		for(int frame = 0; frame < Math.Round(seconds * 30); frame++)
		{
			Engine.keys.Clear();
			if(frame == 0 && key != null)
			{
				Engine.keys.Add(key);
			}
			Engine.Frame(1 / 30f);
		}
		Engine.keys.Clear();
	}

	public static void RunUntil(Func<bool> done, float seconds = 20)
	{
		for(float time = 0; !done(); time += 1 / 30f)
		{
			Assert.True(time < seconds, "timed out");
			Run(1 / 30f);
		}
	}

	// Brings the ghost within its camera's reach and runs until it sees the player.
	public static void GhostSeesThePlayer()
	{
		GameObject.Find("Ghost Group").transform.position = new Vector3(0, 0, 9);
		RunUntil(() => Get<Shake>("Main Camera").shake > 0);
	}

	// Spawns the girl at once and moves her to position before her first frame.
	public static GirlSpawn GirlAt(Vector3 position)
	{
		Start(1);
		GirlSpawn spawner = Get<GirlSpawn>("Girl Spawner");
		spawner.minTimer = spawner.maxTimer = 0;
		Run(1 / 30f);
		GameObject.Find("Girl(Clone)").transform.position = position;
		return spawner;
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
