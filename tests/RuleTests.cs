/*
 * Checks the rules the gameplay tests depend on: candle burn times and refusals, the door's
 * reaction to the ghost, the locked exit, and how the girl's distance decides shaking, cool-down
 * and despawn. Each test builds a scene with Start or GirlAt and steps frames at 30 per second.
 */
using UnityEngine;
using Xunit;
using static Night;

// The rules that the jobs rest on.
public class RuleTests
{
	[Theory]
	[InlineData(1, 60)]
	[InlineData(6, 35)]
	[InlineData(8, 30)]
	public void CandleBurnsByNightThenGoesOut(int night, float burn)
	{
		Start(night);
		Candle candle = Get<Candle>("Candle");
		// For night 1, 49.9 s pass with the candle lit and candleEnding still false, and it is
		// ending 0.2 s later, so the ending starts 10 s before the burn time.
		Run(burn - 10.1f, "c");
		Assert.False(Candle.candleEnding);
		Run(0.2f);
		Assert.True(Candle.candleToggle && Candle.candleEnding);
		Run(10);
		Assert.False(Candle.candleToggle || candle.audio.isPlaying);
		Assert.Equal(5, Get<Light>("Light").range);
		Assert.Equal(10, Get<Camera>("Ghost Camera").farClipPlane);
	}

	[Fact]
	public void CandleRefusesWithTheMapOpenDuringAScareOrWithNoCandles()
	{
		Start(1);
		Candle candle = Get<Candle>("Candle");
		// Each blocking condition is set for one press and cleared before the next; candleToggle
		// is asserted only after all three, and then one candle is enough to light it.
		MapCam.theMap = true;
		Run(0.1f, "c");
		MapCam.theMap = false;
		RandomScare.inProgress = true;
		Run(0.1f, "c");
		RandomScare.inProgress = false;
		candle.candleCount = 0;
		Run(0.1f, "c");
		Assert.False(Candle.candleToggle);
		candle.candleCount = 1;
		Run(0.1f, "c");
		Assert.True(Candle.candleToggle);
	}

	[Fact]
	public void GhostOpensTheDoorWhenPassiveAndKnocksWhenAgro()
	{
		Start(1);
		Transform door = GameObject.Find("Door Frame").transform;
		door.position = new Vector3(0, 0, 12);
		Run(0.1f);
		Assert.True(door.animation.IsPlaying("OpenDoor"));
		// Start rebuilds the scene, so the door is looked up again.
		Start(1);
		door = GameObject.Find("Door Frame").transform;
		GhostSeesThePlayer();
		// The door is put 1.4 units behind the chasing ghost along z.
		door.position = GameObject.Find("Ghost Capsule").transform.position + new Vector3(0, 0, -1.4f);
		Run(1 / 30f);
		Assert.True(door.animation.IsPlaying("DoorKnock"));
	}

	[Fact]
	public void LockedExitKeepsThePlayerInWithANote()
	{
		Start(1);
		Run(0.1f);
		EndGame exit = Get<EndGame>("stepladder-fbx");
		GameObject.Find("Player").transform.position = exit.transform.position;
		// Six seconds on the locked exit yield two identical notes and no level change.
		Run(6);
		Assert.False(exit.EndStatus);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(new[] { "You cannot leave without the Artifact", "You cannot leave without the Artifact" }, Get<Notes>("Notes").foundNotes);
	}

	[Fact]
	public void GirlFarAwayShocksWithoutShakingAndGoesBeyond20()
	{
		// At (4,0,15.5) she shocks without shaking and starts the cool-down, and she is gone 1.1 s
		// later.
		GirlSpawn spawner = GirlAt(new Vector3(4, 0, 15.5f));
		Run(1 / 30f);
		Assert.InRange(spawner.coolDown, 59, 90);
		Assert.Equal(0, Get<Shake>("Main Camera").shake);
		Assert.NotNull(GameObject.Find("Girl(Clone)"));
		Run(1.1f);
		Assert.Null(GameObject.Find("Girl(Clone)"));

		// At z -25 the girl is gone after one frame, with spawned false and coolDown 0.
		spawner = GirlAt(new Vector3(0, 0, -25));
		Run(1 / 30f);
		Assert.False(spawner.spawned);
		Assert.Equal(0, spawner.coolDown, 0);
		Assert.Null(GameObject.Find("Girl(Clone)"));
	}

	[Fact]
	public void ArtifactTouchingTheGirlShocksHerUnseen()
	{
		// Placed 0.6 units behind the player, the girl still shakes the camera by about 1.
		GirlAt(new Vector3(0, 0, -0.6f));
		Run(1 / 30f);
		Assert.Equal(1, Get<Shake>("Main Camera").shake, 1);
	}
}
