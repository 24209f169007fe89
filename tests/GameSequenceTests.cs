// GameSequence's segment rules, on a landscape object built as RandomLandscape.Start builds it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameSequenceTests : HostTest
{
	readonly int oldRate = Application.targetFrameRate;
	readonly GameObject landscape = new GameObject("Landscape");
	readonly GameSequence seq;

	public GameSequenceTests()
	{
		// Ads removed, so RandomLandscape.Awake leaves the ad service's state alone.
		PlayerPrefs.SetInt("noAds", 1);
		RandomLandscape main = landscape.AddComponent<RandomLandscape>();
		seq = landscape.AddComponent<GameSequence>();
		seq.create(main);
	}

	public override void Dispose()
	{
		landscape.SetActive(false);
		UnityEngine.Object.Destroy(landscape);
		Application.targetFrameRate = oldRate;
		base.Dispose();
	}

	// The segment number and the column are private; nothing public tells a new segment apart.
	int Private(string field)
	{
		return (int)typeof(GameSequence).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(seq);
	}

	[Fact]
	public void IntroIsBareGroundAndBringsDifficultyBackToZero()
	{
		seq.setDifficulty(4);
		for (int i = 0; i < 30; i++)
		{
			Assert.Equal(new int[5], seq.getIntro());
			Assert.Null(seq.getTraps());
			Assert.Null(seq.getEnemies());
		}
		Assert.Equal(0, seq.difficulty);
	}

	[Fact]
	public void RunDrawsEveryBeginnerSegmentNeverTwiceInARowInStringsTheLandscapeReads()
	{
		UnityEngine.Random.seed = 7;
		seq.getIntro();
		var drawn = new List<int>();
		for (int i = 0; i < 5000; i++)
		{
			bool forced = i % 500 == 250;
			if (forced)
				seq.forceNewSeq();
			int[] row = seq.getNext();
			if (Private("position") == 0)
				drawn.Add(Private("lastSequence"));
			else
				Assert.False(forced, "forceNewSeq did not start a new segment at once");
			Assert.DoesNotContain(-1, row);
			// RandomLandscape splits traps on '#' then '/' and reads five fields, enemies on '/' then '-'.
			foreach (string trap in (seq.getTraps() ?? "").Split('#').Where(s => s != ""))
				Assert.Equal(5, trap.Split('/').Length);
			foreach (string enemy in (seq.getEnemies() ?? "").Split('/').Where(s => s != ""))
				float.Parse(enemy.Split('-')[1]);
		}
		Assert.Equal(Enumerable.Range(1, 12), drawn.Distinct().OrderBy(n => n));
		Assert.DoesNotContain(drawn.Zip(drawn.Skip(1)), p => p.First == p.Second);
	}

	[Fact]
	public void TutorialStepPicksTheSegmentWhichRepeatsAndAChangeWaitsForItsEnd()
	{
		seq.setDifficulty(-1);
		var rows = new List<int[]>();
		var traps = new List<string>();
		var enemies = new List<string>();
		foreach (int[] steps in new[] { new[] { 1, 120 }, new[] { 5, 60 }, new[] { 8, 100 } })
			for (int i = 0; i < steps[1]; i++)
			{
				rows.Add(seq.getNextTuto(steps[0]));
				traps.Add(seq.getTraps());
				enemies.Add(seq.getEnemies());
			}
		int[] doors = Enumerable.Range(0, traps.Count).Where(i => traps[i] != null).ToArray();
		string one = "tutoDoor/40/30/false/0#";
		// Segment 1 ends at column 50; step 5 starts once it has, then step 8 once 5 has (door at 34).
		Assert.Equal(new[] { one, one, one, "Barrier/0/0//#tutoDoor/65/60/true/5#", "tutoDoor/110/50/true/5#" },
			doors.Select(i => traps[i]));
		Assert.Equal(new[] { 50, 50, 50, 79 }, doors.Zip(doors.Skip(1), (a, b) => b - a));
		int door8 = doors[4];
		Assert.Equal(new[] { door8 - 29, door8 - 27, door8 - 25 }, Enumerable.Range(0, enemies.Count).Where(i => enemies[i] != null));
		Assert.Equal("Trampoline-15/", enemies[door8 - 29]);
		// The floor2 platform 10..35 of segment 8 comes first in the row: start 2, inner 1, end 3.
		Assert.Equal(new[] { 2, 1, 3 }, new[] { rows[door8 - 24][0], rows[door8][0], rows[door8 + 1][0] });
		Assert.Equal(0, rows[door8][1]);
	}
}
