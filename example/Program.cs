using System;
using System.Linq;
using UnityEngine;

// dotnet run --project example -- NIGHT [SECONDS] [KEY@SECOND ...]: builds the night scene and runs
// it in frames of 1/30 s, holding each KEY for one frame at its second.
int night = int.Parse(args[0]);
float seconds = args.Length > 1 ? float.Parse(args[1]) : 60;
string[][] presses = args.Skip(2).Select(press => press.Split('@')).ToArray();
NightScene.Build(night);
for(int frame = 1; frame <= seconds * 30; frame++)
{
	Engine.keys.Clear();
	foreach(string[] press in presses.Where(press => (int)Math.Round(float.Parse(press[1]) * 30) == frame))
	{
		Engine.keys.Add(press[0]);
	}
	Engine.Frame(1 / 30f);
	if(frame % 30 == 0)
	{
		GhostAI ghost = GameObject.Find("ZombieLOD1").GetComponent<GhostAI>();
		Candle candle = GameObject.Find("Candle").GetComponent<Candle>();
		Console.WriteLine("-- " + frame / 30 + " s: health " + GameObject.Find("Player").GetComponent<PlayerHealth>().health
			+ ", candles " + candle.candleCount + (Candle.candleToggle ? " (one burns)" : "")
			+ ", ghost " + Vector3.Distance(ghost.transform.position, GameObject.Find("Capsule").transform.position).ToString("0.0") + " away"
			+ ", rage " + ghost.rage.ToString("0.0") + ", sightTimer " + ghost.sightTimer.ToString("0.0")
			+ ", girl " + (GameObject.Find("Girl(Clone)") != null ? "out" : "none")
			+ ", notes: " + string.Join("; ", GameObject.Find("Notes").GetComponent<Notes>().foundNotes));
	}
}
