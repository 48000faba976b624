/*
 * Drives the diary screens, TravelsTop and TravelsList, from seeded save data. The Diary helper
 * saves visits and statistics and then lets the menu settle. Each test then taps through the
 * screens and checks the text and positions reported by Show.
 */
using UnityEngine;
using Xunit;

public class DiaryTests
{
	// saved visits and statistics, then the menu
	static Game Diary(int lang = 0)
	{
		Game g = new Game("Menu");
		// This marks places 0, 10, up to 110 as visited once: twelve places.
		for (int i = 0; i < 12; i++) MasterData.localdata_goal_cnt[i * 10] = 1;
		MasterData.localdata_goal_cnt[2] = 3;
		MasterData.localdata_goal_date[2] = "2026/01/02";
		// With place 2 and place 219 added, the count is 12 + 2 = 14 visited places, as the top
		// screen asserts.
		MasterData.localdata_goal_cnt[219] = 1;
		// Slot 0 holds the language (1 is English). The value 3661 seconds appears below as
		// 1:01:01, that is 3600 + 60 + 1.
		MasterData.localdata_cmn = new[] { lang, 0, 14, 52000, 3661, 5, 8000, 34567, 21, 2, 4000 };
		Game.Md.LocaldataSave();
		g.Do("wait 0.1");
		return g;
	}

	[Fact]
	public void TravelsTopShowsVisitsRankBestAndStatistics()
	{
		Game g = Diary();
		g.Do("tap btn_diary", "wait 0.1");
		Assert.Equal("TravelsTop", g.Level);
		string screen = g.Show().Replace("\r", "");
		Assert.Contains("[styleNums1] (60,", screen);
		Assert.Contains("[styleNums4] (92,", screen);	// 14 places
		Assert.Contains("[totalRank02]", screen);
		// The best score is drawn as digit sprites 32 pixels apart, starting after the icon at x
		// 10.
		Assert.Contains("[pdataHiscore] (10,431 32x32)\n  [styleNums3] (42,431 32x32)\n  [styleNums4] (74,431 32x32)\n  [styleNums5]", screen);
		foreach (string s in new[] { "１回中掘到的最长距离", "8000", "1:01:01", "52000", "4000", "总死亡次数", "21", "个", "到达幸运点" })
			Assert.Contains(s, screen);
		g.Do("tap btn_back", "wait 0.1");
		Assert.Equal("Menu", g.Level);

		g.Do("tap btn_eng", "tap btn_diary", "wait 0.1");
		screen = g.Show();
		foreach (string s in new[] { "Best digging distance", "Total play time", "km", "Total lucky spot count" })
			Assert.Contains(s, screen);
		// The English statistics sign sits at x -1.6 once English is selected.
		Assert.Equal(-1.6f, Game.Obj("sgn_playdata_en").transform.position.x);
		g.Do("tap btn_list", "wait 0.1");
		Assert.Equal("TravelsList", g.Level);
		Assert.Contains("[listArea0]", g.Show());
	}

	[Fact]
	public void TravelsListShowsAreasScrollsAndOpensVisitedPlaces()
	{
		Game g = Diary();
		g.Do("tap btn_diary", "wait 0.1", "tap btn_list", "wait 0.1");
		string screen = g.Show();
		Assert.Contains("老挝 (115,803", screen);
		Assert.Contains("3回 (179,803", screen);
		Assert.Contains("越南 (115,703", screen);
		g.Do("drag 320 900 0 -300", "wait 0.5");
		// After the drag, the same row has moved up from y 803 to 688.
		Assert.Contains("老挝 (115,688", g.Show());
		g.Do("tap 越南", "wait 0.1");
		Assert.Equal("TravelsList", g.Level);	// not visited
		g.Do("hold 1 150 720", "wait 0.1");
		Assert.Equal("TravelsList", g.Level);	// a long press is no tap
		g.Do("tap 老挝", "wait 0.1");
		Assert.Equal("Goal", g.Level);
		// Place 2 is the one saved with three visits and a date, so its page shows that date.
		Assert.Equal(2, MasterData.arrive);
		screen = g.Show();
		Assert.Contains(" 首都：万象 ", screen);
		Assert.Contains("到达日　2026/01/02", screen);
		// A tap anywhere on the place page goes back to the list it came from.
		g.Do("tap 320 500", "wait 0.1");
		Assert.Equal("TravelsList", g.Level);

		// Greenland has North America's background and tune, not the last place's
		MasterData.localdata_goal_cnt[52] = 1;
		Game.Md.LocaldataSave();
		g.Do("tap area_north_america", "wait 0.1", "tap 格陵兰", "wait 0.1");
		Assert.True(g.Logged("♪ bgm_goal_america"));
		Assert.Equal("goalbg_northamerica.png", MasterData.goal_bg);
		g.Do("tap 320 500", "wait 0.1");

		g.Do("tap area_europe", "wait 0.1");
		Assert.Contains("英国 (115,603", g.Show());
		Assert.Equal(1f, Game.Obj("map_europe").transform.localScale.x);
		// Only the selected area's map is shown at full scale; the others are scaled to zero.
		Assert.Equal(0f, Game.Obj("map_asia").transform.localScale.x);
		g.Do("tap area_special", "wait 0.1", "drag 320 1000 0 -400", "wait 1");
		screen = g.Show();
		// Unvisited special places show as question marks, while place 219, saved as visited,
		// shows its name.
		Assert.Contains("？？？？？？？？", screen);
		Assert.Contains("宇宙飞船", screen);
		g.Do("tap btn_back", "wait 0.1");
		Assert.Equal("TravelsTop", g.Level);

		g = Diary(1);
		g.Do("tap btn_diary", "wait 0.1", "tap btn_list", "wait 0.1");
		screen = g.Show();
		Assert.Contains("Laos (115,803", screen);
		// In English the visit count has no 回 suffix.
		Assert.Contains("3 (", screen);
		Assert.DoesNotContain("回", screen);
	}

	[Fact]
	public void FromTheResultsTheDiaryLeadsBackToTheResults()
	{
		Game g = Diary();
		// Place 160 is the first of the Europe range, so the list opens on Europe.
		MasterData.arrive = 160;
		Engine.Start("Arrive");
		g.Do("wait 0.1", "tap 320 500", "wait 0.1", "tap btn_diary", "wait 0.1");
		Assert.Equal("TravelsList", g.Level);
		Assert.Contains("英国", g.Show());
		g.Do("tap btn_back", "wait 0.1");
		// With the results as the source, back returns to Goal with its rank shown rather than to
		// TravelsTop.
		Assert.Equal("Goal", g.Level);
		Assert.Contains("[resultRank01]", g.Show());
	}
}
