using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// the game's classes keep static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// a fresh game in a new data folder, played through the Host's command runner
public class Game
{
	/// <summary>
	/// One writer shared by every game; Show clears it first so only the latest screen is returned.
	/// </summary>
	static readonly StringWriter output = new StringWriter();
	static Runner runner;

	public Game(string level = "Splash")
	{
		// Levels are registered once per process, and the runner outlives each Game.
		if (runner == null) { Levels.Register(); runner = new Runner(output); }
		// A new temporary folder per game, so data saved by an earlier test is not seen.
		Engine.DataFolder = Directory.CreateTempSubdirectory("decago").FullName;
		// Named so Md can find it.
		new GameObject("Masterdata").AddComponent<MasterData>().sndStopBGM();
		MasterData.localdata_cmn = new int[11];
		MasterData.localdata_goal_cnt = new int[227];
		MasterData.localdata_goal_date = new string[227];
		// nothing handed over from an earlier run
		MasterData.from_list = MasterData.from_result = false;
		MasterData.arrive = MasterData.reason = MasterData.item_get = MasterData.scoop_cnt = MasterData.karma = 0;
		MasterData.dig_score = MasterData.dig_dist = MasterData.dig_time = 0;
		// A fixed seed makes random picks repeat, e.g. the first lucky spot is 82 in PlayTests.
		Engine.Seed(1);
		Engine.Start(level);
		// One frame so the level's start has run before the first command.
		Engine.Frame();
	}

	public void Do(params string[] lines) { foreach (string l in lines) runner.Execute(l); }

	// what the screen shows now
	public string Show()
	{
		output.GetStringBuilder().Clear();
		Do("show");
		return output.ToString();
	}

	public string Level { get { return Engine.LevelName; } }
	public bool Logged(string line) { return Engine.Log.Contains(line); }
	public int Count(string line) { return Engine.Log.Count(l => l == line); }
	public static GameObject Obj(string name) { return GameObject.Find(name); }
	public static MasterData Md { get { return Obj("Masterdata").GetComponent<MasterData>(); } }
}
