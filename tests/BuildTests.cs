/*
 * Checks three shared game services: local save data survives a save, a reset and a reload from
 * the data folder; background music that is already playing is not restarted; and a Gauge scales
 * its child. Each test builds a fresh Game, so the save data and the log start empty.
 */
using UnityEngine;
using Xunit;

public class BuildTests
{
	[Fact]
	public void SavedDataComesBackAfterSaveAndLoad()
	{
		new Game("Menu");
		MasterData.localdata_cmn[0] = 1;
		MasterData.localdata_cmn[7] = 12345;
		MasterData.localdata_goal_cnt[82] = 2;
		MasterData.localdata_goal_date[82] = "2026/12/01";
		Game.Md.LocaldataSave();
		// The arrays are replaced with empty ones, so the asserts below can pass only if loading
		// fills them from the saved file.
		MasterData.localdata_cmn = new int[11];
		MasterData.localdata_goal_cnt = new int[227];
		MasterData.localdata_goal_date = new string[227];
		Engine.DataFolder = Engine.DataFolder;	// read the file again
		Game.Md.LocaldataLoad();
		Assert.Equal(1, MasterData.localdata_cmn[0]);
		Assert.Equal(12345, MasterData.localdata_cmn[7]);
		Assert.Equal(2, MasterData.localdata_goal_cnt[82]);
		Assert.Equal("2026/12/01", MasterData.localdata_goal_date[82]);
		// The fresh array holds null here, so this passes only if loading also writes the slots
		// that were never set.
		Assert.Equal("", MasterData.localdata_goal_date[81]);
	}

	[Fact]
	public void BgmThatPlaysIsNotRestartedButPlaysAgainAfterStop()
	{
		Game g = new Game("Menu");
		g.Do("wait 0.1");
		Assert.Equal(1, g.Count("♪ bgm_title"));
		Game.Md.sndPlayBGM(1, false);
		// Count matches whole log lines, so asking for the tune again while it plays must add no
		// second line.
		Assert.Equal(1, g.Count("♪ bgm_title"));
		Game.Md.sndStopBGM();
		Game.Md.sndPlayBGM(1, false);
		Assert.Equal(2, g.Count("♪ bgm_title"));
	}

	[Fact]
	public void GaugeScalesItsControllerThroughITween()
	{
		Game g = new Game("Menu");
		GameObject gauge = new GameObject("gauge");
		gauge.AddComponent<Gauge>();
		new GameObject("Controller").transform.parent = gauge.transform;
		gauge.SendMessage("SetMax", 100f);
		gauge.SendMessage("SetNow", 50f);
		g.Do("wait 1");
		// A value of 50 against a max of 100 gives a scale x of 0.5 once the tween has run for a
		// second. The check is to three decimals.
		Assert.Equal(0.5f, gauge.transform.FindChild("Controller").localScale.x, 3);
	}
}
