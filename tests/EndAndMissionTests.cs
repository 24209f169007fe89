// The end of a run and the missions, through the host's scenes and commands; then the rules
// they rest on: MissionsList's selection, checks, long-mission totals and payout, UserInfos' lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndAndMissionTests : HostTest
{
	/// <summary>
	/// Fixes the UI culture to en-US so mission texts use comma thousands separators, as in "5,000
	/// m", and seeds Unity's random generator so each run of these tests plays the same course.
	/// </summary>
	public EndAndMissionTests()
	{
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		UnityEngine.Random.seed = 22;
	}

	/// <summary>The end panel is in place: its coins label is empty until the count-up starts.</summary>
	static bool Arrived()
	{
		// FirstOrDefault gives null when no lbl_gold label is active, and the `is string` pattern
		// fails on null, so this is false both before the panel exists and while its label is
		// still empty.
		return Labels("lbl_gold").FirstOrDefault() is string gold && gold != "";
	}

	[Fact]
	public void EndPanelCountsUpStatsAreSavedReplayRunsAgainAndNextShowsTheBest()
	{
		Player.LoadLevel("MainScene");
		Run("click BtOptions", "click CheckTuto", "click BtPlay");
		// The frame count of the run doubles as its play time: at 60 frames a second, 1234 frames
		// bound the saved spentTime to 19..20 seconds below.
		int runFrames = Until(() => Labels("lbl_score").Length == 1);
		int score = int.Parse(Labels("labelScore")[0]);
		Until(Arrived);
		var shown = new List<int>();
		// Each pass reads the label and then advances one frame, giving 100 samples of the
		// count-up.
		for (int i = 0; i < 100; i++, Commands.Frames(1))
			shown.Add(int.Parse(Labels("lbl_score")[0]));
		// Equal to its own sorted copy means the count-up never went down; the next two asserts
		// require an in-between value and an end on the run's score.
		Assert.Equal(shown.OrderBy(v => v), shown);
		Assert.Contains(shown, v => v > 0 && v < score);
		Assert.Equal(score, shown.Last());
		int distance = int.Parse(Labels("lbl_distance")[0]);
		Assert.Equal(distance, PlayerPrefs.GetInt("bestDistance"));
		Assert.NotNull(GameObject.Find("iconeRecord"));
		Assert.Equal(score, PlayerPrefs.GetInt("bestScore"));
		Assert.InRange(PlayerPrefs.GetInt("spentTime"), runFrames / 60 - 1, runFrames / 60);

		Commands.Run("click BtReplay");
		// Replay goes straight into a new run: the score label reaches 5 while no Interfaces menu
		// object exists.
		Until(() => Labels("labelScore").FirstOrDefault() == "5");
		Assert.Null(GameObject.Find("Interfaces"));
		Until(Arrived);
		Commands.Frames(100);
		// The second run scores less than the first, so no record icon shows and the best score
		// stays the first run's.
		Assert.True(int.Parse(Labels("lbl_score")[0]) < score);
		int second = int.Parse(Labels("lbl_distance")[0]);
		Assert.Null(GameObject.Find("iconeRecord"));

		Commands.Run("click BtNext");
		Until(() => GameObject.Find("Interfaces") != null);
		Commands.Frames(1);
		Assert.Equal(new[] { score.ToString() }, Labels("lbl_bestScore"));
		// Totals add across runs: both distances are summed, and two games are counted.
		Assert.Equal(distance + second, PlayerPrefs.GetInt("totalDistance"));
		Assert.Equal(2, PlayerPrefs.GetInt("nbGamePlayed"));
	}

	[Fact]
	public void CompletedMissionsAlertArePaidAndReplacedAndTheLastGivesCongratulations()
	{
		// Every mission done but 6 (fall into a hole, how an idle run ends) and three long ones
		// 10 m short of their totals.
		PlayerPrefs.SetString("missionList", string.Join("", Enumerable.Range(0, 43).Except(new[] { 6, 14, 27 }).Select(i => i + "/")));
		// Long-mission totals are saved under a zero-padded id, so "mission_014" is mission 14;
		// each total is 10 m short, as in 4990 of 5000.
		PlayerPrefs.SetFloat("longMission_mission_014", 4990);
		PlayerPrefs.SetFloat("longMission_mission_027", 9990);
		PlayerPrefs.SetFloat("longMission_mission_043", 19990);
		PlayerPrefs.SetInt("tuto", 1);
		Player.LoadLevel("MainScene");
		Commands.Run("click BtMissions");
		Assert.Equal(new[] { "Fall into a hole", "Travel 5,000 m in total  (4990/5000)", "Travel 10,000 m in total  (9990/10000)" }, Labels("description"));

		Commands.Run("click BtPlay");
		Until(() => Labels("missionLabel").Length == 1);
		Assert.Equal("Travel 10,000 m in total", Labels("missionLabel")[0]);
		// The popup for "Travel 10,000 m in total" appears once the run adds 10 m to 9990, and
		// stays 180 to 260 frames.
		Assert.InRange(Until(() => Labels("missionLabel").Length == 0), 180, 260);
		Until(Arrived);
		Commands.Frames(1);
		Assert.Null(GameObject.Find("Cadenas"));
		Until(() => Labels("description").Contains("Travel 20,000 m in total  (0/20000)"));
		Assert.Equal(new[] { "900" }, Labels("lbl_gold"));
		// Money was unset before this run, so the 900 shown on the panel is exactly what was
		// saved.
		Assert.Equal(900, PlayerPrefs.GetInt("money"));

		Commands.Run("click BtNext");
		Until(() => GameObject.Find("Interfaces") != null);
		Commands.Run("click BtMissions");
		Assert.Equal(new[] { "Travel 20,000 m in total  (19990/20000)" }, Labels("description"));
		Commands.Run("click BtPlay");
		Until(() => Labels("lbl_congrats").Length == 1);
		// The second run adds 600 + 2000, giving 3500 in all.
		Assert.Equal(900 + 600 + 2000, PlayerPrefs.GetInt("money"));
		Commands.Run("click BtNext");
		Until(() => GameObject.Find("Interfaces") != null);
		Commands.Run("click BtMissions");
		// With every mission done, the list starts again at the first one.
		Assert.Equal("Travel 150 m in one run", Labels("description")[0]);
	}

	// The rules, on MainScene's own MissionsList and RandomLandscape once their Starts have run.
	static MissionsList Missions(out RandomLandscape main)
	{
		// One frame lets the scene's Starts run; a fresh SessionStats zeroes the run counters
		// before activeMissions selects from the saved list.
		main = LoadMain(1);
		main.mySessionStats = new SessionStats(main);
		main.myMissions.activeMissions();
		return main.myMissions;
	}

	static int[] Ids(IEnumerable<Mission> missions)
	{
		return missions.Select(m => m._id).ToArray();
	}

	[Fact]
	public void SelectionSkipsSavedIdsAndTopUpKeepsTheOpenOnesFirstPayingEachPrizeOnce()
	{
		// The saved ids are skipped, and the unknown id 99 is ignored, so selection takes the
		// lowest open ids: 0, 2, 4.
		PlayerPrefs.SetString("missionList", "1/3/99/");
		MissionsList ml = Missions(out RandomLandscape main);
		Assert.Equal(new[] { 0, 2, 4 }, Ids(ml.listSelectedMissions));

		ml.tabMissions[2].isCompleted = true;
		// The open 0 and 4 stay first and 5 fills the gap. A second call returns the same list,
		// pays no second prize and appends 2 only once.
		Assert.Equal(new[] { 0, 4, 5 }, Ids(ml.getNewMissions()));
		Assert.Equal(new[] { 0, 4, 5 }, Ids(ml.getNewMissions()));
		Assert.Equal(100, main.myUserInfos.money);
		Assert.Equal(new[] { 1, 3, 99, 2 }, main.myUserInfos.missionList);
	}

	[Fact]
	public void CheckMissionReadsEachRuleKindsOwnValueAndCompletesOnce()
	{
		MissionsList ml = Missions(out RandomLandscape main);
		Func<int, bool> check = id => ml.CheckMission(ml.tabMissions[id]);
		main.mySessionStats.nbGold = 29;
		Assert.False(check(7));
		// nbCompleted keeps the value last read, 29, while still below the goal of 30.
		Assert.Equal(29, ml.tabMissions[7].nbCompleted);
		main.mySessionStats.nbGold = 30;
		Assert.True(check(7));
		Assert.Equal(new[] { "Collect 30 coins in one run" }, Labels("missionLabel"));
		// A completed mission is not reported again.
		Assert.False(check(7));

		main.distance = 150;
		Assert.True(check(0));
		main.mySessionStats.score = 300;
		Assert.True(check(1));
		main.scriptCart.numDeath = 2;
		// Two deaths without a fall into a hole fail mission 6 but pass mission 11.
		Assert.False(check(6));
		Assert.True(check(11));
		main.myLifeBar.isX2 = true;
		Assert.True(check(8));
		// Brushing the saw counts one metre per check while life is under 30 %.
		main.myLifeBar.prctLife = 0.2f;
		check(19);
		check(19);
		main.myLifeBar.prctLife = 0.5f;
		check(19);
		Assert.Equal(2, ml.tabMissions[19].nbCompleted);
	}

	[Fact]
	public void LongMissionsAddTheRunToTheSavedTotalOnceAndRestartWhenPaid()
	{
		PlayerPrefs.SetString("missionList", string.Join("", Enumerable.Range(0, 24).Except(new[] { 14 }).Select(i => i + "/")));
		PlayerPrefs.SetFloat("longMission_mission_024", 10);
		PlayerPrefs.SetFloat("longMission_mission_014", 4200);
		MissionsList ml = Missions(out RandomLandscape main);
		// Everything below 24 but 14 is saved, so 14 comes first, then the next two ids.
		Assert.Equal(new[] { 14, 24, 25 }, Ids(ml.listSelectedMissions));

		main.mySessionStats.nbPlanchesCasses = 5;
		main.mySessionStats.nbMetres = 700;
		// Checked on every metre, saved at the end of the run.
		ml.checkMissions();
		ml.checkMissions();
		ml.saveLongMissions();
		ml.saveLongMissions();
		// Two checks and two saves still add the run's 5 planks only once: 10 + 5 = 15, not 20.
		Assert.Equal(15, PlayerPrefs.GetFloat("longMission_mission_024"));
		// 4200 + 700 = 4900 stays short of 5000.
		Assert.False(ml.tabMissions[14].isCompleted);

		ml = Missions(out main);
		main.mySessionStats.nbMetres = 100;
		ml.checkMissions();
		// The saved 4900 plus this run's 100 reaches 5000.
		Assert.True(ml.tabMissions[14].isCompleted);
		ml.saveLongMissions();
		ml.getNewMissions();
		// Paying the mission resets its saved total to zero.
		Assert.Equal(0, PlayerPrefs.GetFloat("longMission_mission_014"));
	}

	[Fact]
	public void UserInfosListsSurviveSaveAndLoadAndMissionIdsAreKeptOnce()
	{
		UserInfos saved = new UserInfos();
		saved.setPlayerPrefs();
		Assert.Empty(saved.missionList);
		saved.addMission(12);
		saved.addMission(3);
		// Adding the mission id 12 a second time is ignored.
		saved.addMission(12);
		saved.addAchat(101);
		// Purchases keep duplicates, so 101 is stored twice.
		saved.addAchat(101);
		saved.saveInPlayerPrefs();

		UserInfos loaded = new UserInfos();
		loaded.setPlayerPrefs();
		Assert.Equal(new[] { 12, 3 }, loaded.missionList);
		Assert.Equal(new[] { 101, 101 }, loaded.achatList);
		loaded.resetMissions();
		// Reloading after resetMissions shows that the saved list itself was cleared.
		loaded.setPlayerPrefs();
		Assert.Empty(loaded.missionList);
	}
}
