/*
 * Checks the start-up path Splash, BootMessage, BootSkit, Menu, along with tap skipping, language
 * switching and the menu buttons. The language is stored in localdata_cmn[0], where 1 is English.
 * Screens show the chosen language by moving or scaling named objects, which the asserts read
 * back. Kind reads the Animator float of a character in the skit.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	static float Kind(string name) { return Game.Obj(name).GetComponent<Animator>().GetFloat("Kind"); }

	[Fact]
	public void StartUpRunsThroughSplashMessageAndDialogueToTheMenu()
	{
		Game g = new Game();
		Assert.True(g.Logged("♪ se_logo"));
		// No ad is served in tests; the banner request is only logged.
		Assert.True(g.Logged("AdMob banner Banner Buttom_Leftside: no ad"));
		// Each start screen lasts about three seconds before moving on.
		g.Do("wait 3.1");
		Assert.Equal("BootMessage", g.Level);
		Assert.Contains("一段寻找内里隐藏的真实的旅程", g.Show());
		g.Do("wait 3.1");
		Assert.Equal("BootSkit", g.Level);
		Assert.True(g.Logged("♪ bgm_skit"));
		g.Do("wait 2.1");
		Assert.Contains("A：听说地球上，日本的背面是巴西呢—", g.Show());
		// While ManA's line shows, ManB's Kind stays 0; it becomes 0.2 two seconds later.
		Assert.Equal(0.4f, Kind("ManA"));
		Assert.Equal(0f, Kind("ManB"));
		g.Do("wait 2");
		Assert.Equal(0.2f, Kind("ManB"));
		// The rest of the skit runs out after about 24 more seconds.
		g.Do("wait 24");
		Assert.Equal("Menu", g.Level);
		Assert.True(g.Logged("♪ bgm_title"));
	}

	[Fact]
	public void ATapSkipsEachStartScreenInEitherLanguage()
	{
		Game g = new Game();
		g.Do("tap 320 500", "wait 0.1");
		// One tap on the splash lands on BootSkit, passing over BootMessage.
		Assert.Equal("BootSkit", g.Level);
		g.Do("tap 320 500", "wait 0.1");
		Assert.Equal("Menu", g.Level);
		g = new Game("BootMessage");
		// The language is set after the level starts but before its first frame, and the English
		// text still shows.
		MasterData.localdata_cmn[0] = 1;
		g.Do("wait 0.1");
		Assert.Contains("Open up of your frontier spirit!", g.Show());
		g.Do("tap 320 500", "wait 2.1");
		Assert.Equal("BootSkit", g.Level);
		Assert.Contains("A:Brazil is opposite in Japan", g.Show());
	}

	[Fact]
	public void LanguageButtonsSwitchTitlesAndTheScreensThatFollow()
	{
		Game g = new Game("Menu");
		g.Do("wait 0.1", "tap btn_eng");
		Assert.Equal(1, MasterData.localdata_cmn[0]);
		Assert.Equal(0f, Game.Obj("title_en").transform.position.x);
		// The chosen title sits at x 0 and the other is moved out to x 20.
		Assert.Equal(20f, Game.Obj("title_jp").transform.position.x);
		g.Do("tap btn_help", "wait 0.1");
		Assert.Equal("Help", g.Level);
		Assert.Equal(0f, Game.Obj("jp").transform.localScale.x);
		g.Do("tap 320 500", "tap 320 500");
		// Two taps page through help, leaving the English page at x -20.
		Assert.Equal(-20f, Game.Obj("en").transform.position.x);
		g.Do("tap 320 500", "wait 0.1");
		Assert.Equal("Menu", g.Level);
		g.Do("tap btn_jpn");
		Assert.Equal(0, MasterData.localdata_cmn[0]);
		Assert.Equal(0f, Game.Obj("title_jp").transform.position.x);
		g.Do("tap btn_start", "wait 0.1");
		// Start goes through Helpstart before Play.
		Assert.Equal("Helpstart", g.Level);
		Assert.Equal(0f, Game.Obj("en").transform.localScale.x);
		g.Do("tap 320 500", "wait 0.1");
		Assert.Equal("Play", g.Level);
	}

	[Fact]
	public void DiaryAndHomePageButtons()
	{
		Game g = new Game("Menu");
		g.Do("wait 0.1", "tap btn_hm");
		// The home page button only logs an OpenURL call.
		Assert.True(g.Logged("OpenURL http://games.example"));
		g.Do("tap btn_diary", "wait 0.1");
		Assert.Equal("TravelsTop", g.Level);
	}

	[Fact]
	public void QuitDialogClosesOnNoAndEndsTheGameOnYes()
	{
		Game g = new Game("Menu");
		g.Do("wait 0.1", "tap btn_quit");
		Assert.True(g.Logged("♪ se_quit"));
		Assert.Contains("要结束了吗？", g.Show());
		g.Do("tap btn_start");
		Assert.Equal("Menu", g.Level);	// the menu waits behind the dialog
		g.Do("tap ×不是", "wait 0.1");
		Assert.DoesNotContain("要结束了吗？", g.Show());
		g.Do("tap btn_eng", "tap btn_quit");
		Assert.Contains("ＱＵＩＴ？", g.Show());
		g.Do("tap ○ＹＥＳ", "wait 0.1");
		Assert.Equal("Quit", g.Level);
		// The Quit level ends the game only after about a second.
		Assert.False(Engine.Quitted);
		g.Do("wait 1");
		Assert.True(Engine.Quitted);
	}
}
