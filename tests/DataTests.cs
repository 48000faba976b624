/*
 * Checks that the master data holds together. The seven area lists plus the special list must
 * split places 0 to 226 between them with no gaps or repeats. Each collider name must start with
 * its index. Every sound, photo and background named in the source must have its file beside the
 * test binary. The two sources are read four folders up from that binary.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class DataTests
{
	[Fact]
	public void AreasSoundsPhotosAndCollidersHoldTogether()
	{
		new Game("Menu");
		MasterData md = Game.Md;
		// each area holds its range only, padded with -1; every place is in exactly one
		var areas = new[] {
			(md.listGoalAreaAsia, 0, 43), (md.listGoalAreaPacific, 45, 48), (md.listGoalAreaNorthAmerica, 50, 72),
			(md.listGoalAreaSouthAmerica, 73, 85), (md.listGoalAreaOceania, 86, 102), (md.listGoalAreaAfrica, 104, 159),
			(md.listGoalAreaEurope, 160, 216) };
		// These are the places that no regional range covers: the gaps at 44, 49 and 103, and 217
		// to 226.
		int[] special = { 44, 49, 103, 217, 218, 219, 220, 221, 222, 223, 224, 225, 226 };
		foreach (var (list, from, to) in areas)
			Assert.All(list.Where(p => p >= 0), p => Assert.InRange(p, from, to));
		Assert.All(md.listGoalAreaSpecial.Where(p => p >= 0), p => Assert.Contains(p, special));
		int[][] all = areas.Select(a => a.Item1).Append(md.listGoalAreaSpecial).ToArray();
		foreach (int[] list in all)
		{
			Assert.Equal(58, list.Length);
			// SkipWhile drops the leading real places, so anything left must be -1 padding, and no
			// place may come after the padding.
			Assert.All(list.SkipWhile(p => p >= 0), p => Assert.Equal(-1, p));
		}
		// The sorted union must equal 0 to 226 exactly, so a missing or duplicate place fails.
		Assert.Equal(Enumerable.Range(0, 227), all.SelectMany(l => l).Where(p => p >= 0).OrderBy(p => p));

		// a collider name starts with its index
		for (int i = 0; i < 227; i++) Assert.Equal(i, int.Parse(md.stringGoalCollider[i].Substring(0, 3)));

		// every sound, photo and background named has its file
		string dir = AppContext.BaseDirectory;
		string masterData = File.ReadAllText(Path.Combine(dir, "..", "..", "..", "..", "src", "Assets", "script", "MasterData.cs"));
		// Singleline lets .*? run across lines, taking the text from the stringBgm initializer
		// through the stringSe one.
		string sounds = Regex.Match(masterData, @"stringBgm = \{(.*?)\};.*?stringSe = \{(.*?)\};", RegexOptions.Singleline).Value;
		foreach (Match m in Regex.Matches(sounds, "\"(\\w+)\""))
			Assert.True(File.Exists(Path.Combine(dir, "Assets", "Resources", "Sound", m.Groups[1].Value + ".wav")), m.Groups[1].Value);
		// An empty photo name means the place has no photo, so it is skipped.
		foreach (string photo in md.stringGoalPhoto.Where(p => p != ""))
			Assert.True(File.Exists(Path.Combine(dir, "Assets", "StreamingAssets", "Image", "Goal", photo + ".png")), photo);
		string goal = File.ReadAllText(Path.Combine(dir, "..", "..", "..", "..", "src", "Assets", "script", "Goal.cs"));
		foreach (Match m in Regex.Matches(goal, "\"(goalbg_\\w+\\.png)\""))
			Assert.True(File.Exists(Path.Combine(dir, "Assets", "StreamingAssets", "Image", "Goalbg", m.Groups[1].Value)), m.Groups[1].Value);
	}
}
