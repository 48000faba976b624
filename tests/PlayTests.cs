/*
 * Plays the Play level through its states: LUCKYSPOT, BRIEFING, PRONTO, VAMOS, DIG and CHEGOU. It
 * checks movement, air and food, items, hazards, and the hand-over to Arrive through MasterData
 * statics. Dig taps past the lucky spot and waits out the countdown. Drop places a prefab on the
 * digger so its collision is handled on the next frame. With seed 1 and no visits, the lucky spot
 * is place 82.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	// the lucky spot is taken and the countdown run: a second into digging
	static Game Dig()
	{
		Game g = new Game("Play");
		// The countdown takes 1.6 + 1 + 1.1 = 3.7 seconds after the tap, so waiting 4.6 leaves
		// about a second of digging.
		g.Do("tap 320 500", "wait 4.6");
		Assert.Equal(PlayCtrl.PlayState.DIG, PlayCtrl.state);
		return g;
	}

	static GameObject Digger { get { return Game.Obj("Player"); } }

	// puts a copy of the prefab on the digger, named as PlayCtrl names it
	static void Drop(Game g, string prefab, string name)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(prefab), Digger.transform.position, Quaternion.identity);
		go.name = name;
		// One 0.04 frame is enough for the digger to meet the copy.
		g.Do("wait 0.04");
	}

	[Fact]
	public void LuckySpotThenCountdownThenDigging()
	{
		Game g = new Game("Play");
		g.Do("wait 0.1");
		Assert.True(g.Logged("♪ se_dig"));
		Assert.Equal(82, PlayCtrl.lucky_goal_num);
		string screen = g.Show();
		Assert.Contains("巴西 / Brazil", screen);
		Assert.Contains("[tap2Start]", screen);
		Assert.Equal(PlayCtrl.PlayState.LUCKYSPOT, PlayCtrl.state);
		g.Do("tap 320 500");
		Assert.True(g.Logged("♪ se_lucky"));
		Assert.Equal(PlayCtrl.PlayState.BRIEFING, PlayCtrl.state);
		g.Do("wait 1.6");
		Assert.Equal(PlayCtrl.PlayState.PRONTO, PlayCtrl.state);
		g.Do("wait 1");
		Assert.Equal(PlayCtrl.PlayState.VAMOS, PlayCtrl.state);
		Assert.True(g.Logged("♪ se_start"));
		g.Do("wait 1.1");
		Assert.Equal(PlayCtrl.PlayState.DIG, PlayCtrl.state);
		Assert.True(g.Logged("♪ bgm_dig"));
		// Holding turns the digger and switches to the turning tune.
		g.Do("hold 0.5");
		Assert.True(g.Logged("♪ bgm_dig_turn"));
	}

	[Fact]
	public void DiggingMovesTurnsAndUsesUpAirAndFood()
	{
		Game g = Dig();
		float y = Digger.transform.position.y;
		g.Do("wait 1");
		Assert.True(Digger.transform.position.y < y);
		Assert.Equal(0f, Digger.transform.position.x, 3);
		// After about two seconds of digging, air has dropped more than food.
		Assert.InRange(Player.rest_air, 90f, 96f);
		Assert.InRange(Player.rest_food, 96f, 99f);
		Assert.True(PlayCtrl.dig_distance > 0 && PlayCtrl.dig_score > 0);
		Assert.Equal(2, PlayCtrl.playtime_i);
		g.Do("hold 1");
		// A one-second hold turns the digger 30 to 40 degrees.
		Assert.InRange(Digger.GetComponent<Player>().angle, 30f, 40f);
		Assert.True(Digger.transform.position.x > 0);
		// the HUD: air gauge shorter than at the start, the stratum's live message
		string screen = g.Show();
		// The full air gauge at the start is 528 pixels wide, so any other width means air was
		// used.
		Assert.DoesNotContain("[styleKuukiGauge] (42,42 528x32)", screen);
		Assert.Contains("[styleKuukiGauge]", screen);
		Assert.Contains(Game.Md.stringLiveMes[PlayCtrl.livemes, PlayCtrl.livemes_var], screen);
	}

	[Fact]
	public void ItemsFeedScoreAndChangeSpeed()
	{
		Game g = Dig();
		Player.rest_food = 20f;
		Drop(g, "ItemPrefab", "item3");
		// From 20, item3 adds about 50 food.
		Assert.InRange(Player.rest_food, 69f, 70f);
		Assert.True(g.Logged("♪ se_food"));
		Drop(g, "ItemPrefab", "item4");
		// item4 tops food up to no more than 100.
		Assert.Equal(100f, Player.rest_food);
		float score = PlayCtrl.dig_score;
		Drop(g, "ItemPrefab", "item14");
		// The gain is 3000 from the diamond plus the little score dug during the frame. The item
		// is then removed.
		Assert.InRange(PlayCtrl.dig_score - score, 3000f, 3030f);
		Assert.Equal(1, PlayCtrl.karma);
		Assert.Equal("钻石、3000点get！", PlayCtrl.livemes_score);
		Assert.Null(Game.Obj("item14"));
		Drop(g, "ItemPrefab", "item40");
		// item40 doubles speed and stops air and food use.
		Assert.Equal(2f, Player.speed_level);
		Assert.Equal(0f, Player.consume_level);
		Drop(g, "ItemPrefab", "item41");
		// item41 reverses the digging direction, so a hold now turns the other way.
		Assert.Equal(-1f, Player.dig_dir);
		Digger.GetComponent<Player>().angle = 350f;
		g.Do("hold 0.5");	// turns the other way, round past 360 degrees
		Assert.InRange(Digger.GetComponent<Player>().angle, 60f, 64f);
		Assert.Equal(1f, Digger.GetComponent<Animator>().GetFloat("DirX"));
		// Only three of the five item drops are counted as pickups.
		Assert.Equal(3, PlayCtrl.item_get);
		Player.rest_air = 50f;
		Drop(g, "AirPrefab", "air");
		// An air pickup at 50 adds about 14 to 15.
		Assert.InRange(Player.rest_air, 64f, 65f);
	}

	[Fact]
	public void SpecialItemsTakeTheDiggerToTheirPlaces()
	{
		foreach (var (item, place) in new[] { ("item8", 222), ("item9", 219), ("item10", 221) })
		{
			Game g = Dig();
			Drop(g, "ItemPrefab", item);
			Assert.Equal(PlayCtrl.PlayState.CHEGOU, PlayCtrl.state);
			g.Do("wait 1.2");
			Assert.Equal("Arrive", g.Level);
			Assert.Equal(place, MasterData.arrive);
			// Reason 0 marks an arrival that is not a failure.
			Assert.Equal(0, MasterData.reason);
		}
	}

	[Fact]
	public void HazardsAndRunningOutEndInHeaven()
	{
		// Each hazard pairs with the reason code it records. All of them end at place 217.
		foreach (var (hazard, reason) in new[] { ("magma", 3), ("water", 4), ("core", 6), ("item11", 5), ("air", 1), ("food", 2) })
		{
			Game g = Dig();
			if (hazard == "magma") Drop(g, "MagmaPrefab", "magma");
			if (hazard == "water") Drop(g, "WaterPrefab", "water");
			if (hazard == "item11") Drop(g, "ItemPrefab", "item11");
			// Moving the digger to the origin puts it in the core.
			if (hazard == "core") { Digger.transform.position = Vector3.zero; g.Do("wait 0.04"); }
			if (hazard == "air") { Player.rest_air = 0.1f; g.Do("wait 0.04"); }
			if (hazard == "food") { Player.rest_food = 0.01f; g.Do("wait 0.04"); }
			Assert.Equal(PlayCtrl.PlayState.CHEGOU, PlayCtrl.state);
			g.Do("wait 1.2");
			Assert.Equal("Arrive", g.Level);
			Assert.Equal(217, MasterData.arrive);
			Assert.Equal(reason, MasterData.reason);
		}
	}

	[Fact]
	public void ReachingAPlaceOnTheRimHandsTheRunToArrive()
	{
		Game g = Dig();
		// This drop gives the single item pickup that is checked after arrival.
		Drop(g, "ItemPrefab", "item0");
		GameObject goal = Game.Obj("100_goal");
		Assert.Equal("Goal", goal.tag);
		Digger.transform.position = goal.transform.position;
		g.Do("wait 0.04");
		Assert.Equal(PlayCtrl.PlayState.CHEGOU, PlayCtrl.state);
		g.Do("wait 0.5");
		// After half a second the screen is at least half white but the level has not changed yet.
		Assert.True(PlayCtrl.whiteout >= 0.5f);
		Assert.Equal("Play", g.Level);
		g.Do("wait 0.7");
		Assert.Equal("Arrive", g.Level);
		Assert.Equal(100, MasterData.arrive);
		Assert.Equal(0, MasterData.reason);
		Assert.Equal(82, MasterData.lucky_spot);
		Assert.Equal(1, MasterData.item_get);
		// Only the whole seconds of dig time are checked: 1.
		Assert.Equal(1, (int)MasterData.dig_time);
		Assert.True(MasterData.dig_score > 500 && MasterData.dig_dist > 0 && MasterData.scoop_cnt > 0);
	}

	[Fact]
	public void LuckySpotRanksFollowTheVisits()
	{
		// Each Engine.Start here reruns the lucky-spot choice against the visits set so far,
		// without resetting them.
		new Game("Menu");
		MasterData md = Game.Md;
		new Game("Play");
		Assert.Equal(82, PlayCtrl.lucky_goal_num);
		// Once 82 is visited, the choice moves to the first rank list. With all of that list
		// visited it moves to the second. With ranks two to four visited it moves to the fifth.
		MasterData.localdata_goal_cnt[82] = 1;
		Engine.Start("Play");
		Engine.Frame();
		Assert.Contains(PlayCtrl.lucky_goal_num, md.listLuckyspot1);
		foreach (int p in md.listLuckyspot1) MasterData.localdata_goal_cnt[p] = 1;
		Engine.Start("Play");
		Engine.Frame();
		Assert.Contains(PlayCtrl.lucky_goal_num, md.listLuckyspot2);
		foreach (int p in md.listLuckyspot2.Concat(md.listLuckyspot3).Concat(md.listLuckyspot4)) MasterData.localdata_goal_cnt[p] = 1;
		Engine.Start("Play");
		Engine.Frame();
		Assert.Contains(PlayCtrl.lucky_goal_num, md.listLuckyspot5);
		// The lucky goal is the very collider object named for the chosen place.
		Assert.Same(Game.Obj(md.stringGoalCollider[PlayCtrl.lucky_goal_num]), PlayCtrl.lucky_goal);
	}
}
