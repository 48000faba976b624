/*
 * Checks the Arrive level end to end. Each test sets MasterData's static hand-over fields as the
 * end of a run would, starts the level, and then reads the screen, the log and the saved record.
 * Screen text is checked through Game.Show, music through the logged "♪ name" lines, and buttons
 * through their x scale.
 */
using System;
using UnityEngine;
using Xunit;

public class ArriveTests
{
	// the run as PlayCtrl hands it over, then the Arrive level
	static Game Arrive(int arrive, int reason = 0, int lucky = 82, float score = 12000, int lang = 0)
	{
		Game g = new Game("Menu");
		// The language and the run's results are written straight into the statics, with from_list
		// and from_result cleared. dig_time and PlayCtrl.playtime_i both get 75 seconds.
		MasterData.localdata_cmn[0] = lang;
		MasterData.from_list = MasterData.from_result = false;
		MasterData.arrive = arrive;
		MasterData.reason = reason;
		MasterData.lucky_spot = lucky;
		MasterData.dig_score = score;
		MasterData.dig_dist = 3021;
		MasterData.dig_time = PlayCtrl.playtime_i = 75;
		MasterData.item_get = 4;
		MasterData.scoop_cnt = 300;
		Engine.Start("Arrive");
		g.Do("wait 0.1");
		return g;
	}

	/// <summary>
	/// Confetti plays when lucky_spot equals the arrival: 21 with 21 and 82 with 82 play it below,
	/// while 21 with the default 82 does not.
	/// </summary>
	static bool Confetti { get { return Game.Obj("ConfettiFast").GetComponent<ParticleSystem>().isPlaying; } }

	[Fact]
	public void ArrivalPageShowsThePlaceInBothLanguages()
	{
		Game g = Arrive(21);
		string screen = g.Show();
		foreach (string s in new[] { "中国", "China", " 首都：北京 ", " Beijing ", "到达日　" + DateTime.Now.ToString("yyyy/MM/dd"), "祝辞：和大家是好朋友哦", "万里长城蜿蜒千里。" })
			Assert.Contains(s, screen);
		Assert.True(g.Logged("♪ bgm_goal_china"));
		Assert.False(Confetti);
		// Until the tap brings up the results, the retry button is hidden at scale 0; afterwards
		// it is at scale 1.
		Assert.Equal(0f, Game.Obj("btn_retry").transform.localScale.x);

		g = Arrive(21, lang: 1, lucky: 21);
		screen = g.Show();
		foreach (string s in new[] { " Capital:Beijing ", "Arrival " + DateTime.Now.ToString("yyyy/MM/dd"), "Comments:It's a small world after all!" })
			Assert.Contains(s, screen);
		Assert.DoesNotContain("中国", screen);
		Assert.True(Confetti);

		// Hong Kong, index 4, has a phrase in its capital field, and it is shown where a capital
		// would be.
		Assert.Contains(" 中国特别行政区 ", Arrive(4).Show());
	}

	[Fact]
	public void ATapShowsTheResultsAndTheButtonsLeadOn()
	{
		Game g = Arrive(21);
		g.Do("tap 320 500", "wait 0.1");
		string screen = g.Show();
		Assert.Contains("[resultRank04]", screen);
		// Distance 3021 comes out as one digit style every 32 pixels: 3, 0, 2, 1. The 75-second
		// run shows as 0 1, styleNums10, 1 5, which is 1 minute 15 seconds.
		Assert.Contains("[iconDistance] (30,317 32x32)\n  [styleNums3] (62,317 32x32)\n  [styleNums0] (94,317 32x32)\n  [styleNums2] (126,317 32x32)\n  [styleNums1]", screen.Replace("\r", ""));
		Assert.Contains("[iconTime] (30,359 32x32)\n  [styleNums0] (62,359 32x32)\n  [styleNums1] (94,359 32x32)\n  [styleNums10] (126,359 32x32)\n  [styleNums1] (158,359 32x32)\n  [styleNums5]", screen.Replace("\r", ""));
		Assert.Equal(1f, Game.Obj("btn_diary").transform.localScale.x);
		g.Do("tap btn_diary", "wait 0.1");
		Assert.Equal("TravelsList", g.Level);
		// China (21) is in the Asia list, so the diary opens at area 0.
		Assert.Equal(0, MasterData.list_area);

		g = Arrive(160);
		g.Do("tap 320 500", "wait 0.1", "tap btn_retry", "wait 0.1");
		Assert.Equal("Play", g.Level);
		g = Arrive(160);
		g.Do("tap 320 500", "wait 0.1", "tap btn_end", "wait 0.1");
		Assert.Equal("Menu", g.Level);
	}

	[Fact]
	public void BrazilDancesAndATapRollsTheStaffThenTheResults()
	{
		Game g = Arrive(82);
		Assert.True(g.Logged("♪ bgm_goal_brazil"));
		Assert.True(Confetti);
		g.Do("wait 2");
		Assert.InRange(Game.Obj("anime_dancer0").transform.position.x, -4f, -3f);
		g.Do("wait 3.5");
		Assert.Equal(0.2f, Game.Obj("dancer8").GetComponent<Animator>().GetFloat("Kind"));
		g.Do("tap 320 500", "wait 0.1");
		Assert.True(g.Logged("♪ bgm_diary"));
		Assert.Contains("THE BRAZIL", g.Show());
		// The staff roll is long: the thanks line is up after 35 s, and the results after 25 s
		// more.
		g.Do("wait 35");
		Assert.Contains("Many Thanks from BRAZIL", g.Show());
		g.Do("wait 25");
		Assert.Contains("[resultRank04]", g.Show());
	}

	[Fact]
	public void DyingGoesStraightToTheHeavenResults()
	{
		// reason 3 with arrive 217 skips the place page. The heaven track plays, the results show
		// at once, and place 217 is still counted.
		Game g = Arrive(217, reason: 3, score: 500);
		Assert.True(g.Logged("♪ bgm_goal_heaven"));
		Assert.Contains("[resultRank12]", g.Show());
		Assert.Equal(1, MasterData.localdata_goal_cnt[217]);
	}

	[Fact]
	public void RecordingRules()
	{
		Arrive(21, lucky: 21);
		int[] first = (int[])MasterData.localdata_cmn.Clone();
		// Slot by slot: play count 1, distance 3021 as both the total and the longest, time 75, no
		// death, best score 12000, 4 items, 1 lucky spot because lucky_spot matched, and 300 scoop
		// uses.
		Assert.Equal(new[] { 0, 0, 1, 3021, 75, 0, 3021, 12000, 4, 1, 300 }, first);
		Assert.Equal(1, MasterData.localdata_goal_cnt[21]);
		Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), MasterData.localdata_goal_date[21]);

		// a second arrival: counts and totals grow, the date and the bests stay
		string folder = Engine.DataFolder;
		MasterData.localdata_goal_date[21] = "2020/01/01";
		// lucky_spot 82 no longer matches 21, and a score of 100 is below the best, so slots 9 and
		// 7 must stay as they were.
		MasterData.lucky_spot = 82;
		MasterData.dig_score = 100;
		Engine.Start("Arrive");
		Engine.Frame();
		Assert.Equal(2, MasterData.localdata_goal_cnt[21]);
		Assert.Equal("2020/01/01", MasterData.localdata_goal_date[21]);
		// The totals double to 2, 6042, 150, 8 and 600, while the longest (3021) and the best
		// (12000) stay.
		Assert.Equal(new[] { 0, 0, 2, 6042, 150, 0, 3021, 12000, 8, 1, 600 }, MasterData.localdata_cmn);

		// a death with a new best
		MasterData.arrive = 217;
		// Reason 1 adds a death. 5000 beats the longest of 3021 and 20000 beats the best, and the
		// totals grow by another 5000, 75, 4 and 300.
		MasterData.reason = 1;
		MasterData.dig_score = 20000;
		MasterData.dig_dist = 5000;
		Engine.Start("Arrive");
		Engine.Frame();
		Assert.Equal(new[] { 0, 0, 3, 11042, 225, 1, 5000, 20000, 12, 1, 900 }, MasterData.localdata_cmn);

		// and it was saved
		MasterData.localdata_cmn = new int[11];
		Engine.DataFolder = folder;
		// The in-memory record was wiped just before this reload, so these values can only come
		// from what the arrivals saved.
		Game.Md.LocaldataLoad();
		Assert.Equal(20000, MasterData.localdata_cmn[7]);
		Assert.Equal(2, MasterData.localdata_goal_cnt[21]);
	}
}
