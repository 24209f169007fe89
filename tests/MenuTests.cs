// The menus through the host's MainScene: pause, sound and music, stats, options, languages;
// then the rules they rest on (StatsMenu.convertTime, PauseGame's toggling, SoundGestion's flags).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	/// <summary>A start of the game, at its menu.</summary>
	static RandomLandscape Start()
	{
		// Two frames let the scene's Starts run, so the menu buttons exist.
		return LoadMain(2);
	}

	static string Src([CallerFilePath] string here = "")
	{
		// CallerFilePath is this source file's path at compile time, so src/ is found next to
		// tests/ whatever the working directory.
		return Path.Combine(Path.GetDirectoryName(here), "..", "src");
	}

	static bool Shown(string name)
	{
		// GameObject.Find only returns active objects, so this tells whether a panel is showing.
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void PauseHoldsTheRunAndResumesAfterTheCountdown()
	{
		RandomLandscape rl = Start();
		Run("seed 1", "click BtOptions", "click CheckTuto", "click BtPlay", "frames 300", "click BtPause");
		Assert.True(PauseGame.paused);
		float x = rl.cart.transform.position.x;
		Run("frames 60");
		// While paused the cart does not move over 60 frames.
		Assert.Equal(x, rl.cart.transform.position.x);
		string[] screen = Commands.Screen().ToArray();
		Assert.Contains("lbl_currentMission: Current missions", screen);
		Assert.Contains(screen, s => Regex.IsMatch(s, @"^lbl_missionName: Travel 150 m in one run  \(\d+/150\)$"));
		Assert.True(Shown("PauseCheckMusicOn") && Shown("PauseCheckSoundOn"));

		Run("click BtResume", "frames 45");
		Assert.Contains("lbl_timer: 2", Commands.Screen());
		Run("frames 80");
		Assert.Contains("lbl_timer: GO", Commands.Screen());
		// The countdown shows 2 after 45 frames and GO after 125, and the game is still paused
		// then; only 60 frames later does it resume.
		Assert.True(PauseGame.paused);
		Run("frames 60");
		Assert.False(PauseGame.paused);
		Assert.False(Shown("PauseMenu"));
		Run("frames 10");
		Assert.True(rl.cart.transform.position.x > x);

		Run("click BtPause", "click BtRestartPause", "frames 5");
		rl = Landscape();
		Assert.Equal(GameInfos.PHASE_GAME, rl.phase);
		// Losing and regaining app focus during a run pauses the game again.
		Run("frames 60", "appfocus resumed");
		Assert.True(PauseGame.paused);
		Assert.True(Shown("BtQuitPause"));
		Run("click BtQuitPause", "frames 5");
		Assert.Equal(GameInfos.PHASE_INTRO, Landscape().phase);
		Assert.Contains("lbl_store: Store", Commands.Screen());
	}

	[Fact]
	public void SoundCheckboxesMuteAndAreRestoredAtTheNextStart()
	{
		SoundGestion sound = Start().mySounds;
		Run("click BtOptions", "click CheckMusic", "click CheckSound");
		Assert.True(sound.bgthemeSource.mute && sound.voicesSource.mute);
		// Both flags are saved as 1 while muted.
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("isMusic"), PlayerPrefs.GetInt("isSound") });

		sound = Start().mySounds;
		Run("click BtOptions");
		Assert.True(Shown("CheckMusicOff") && Shown("CheckSoundOff"));
		// A new start reads the saved flags back, muting the effects source too.
		Assert.True(sound.bgthemeSource.mute && sound.gameEffectSource.mute && sound.voicesSource.mute);
		Run("seed 1", "click CheckTuto", "click BtPlay", "frames 200", "click BtPause");
		Assert.True(Shown("PauseCheckMusicOff") && Shown("PauseCheckSoundOff"));
		Run("click PauseCheckSound", "click BtResume", "frames 200");
		Assert.Equal(0, PlayerPrefs.GetInt("isSound"));
		Assert.False(sound.voicesSource.mute);
		// The pause menu's checkbox toggles sound only; the music stays muted.
		Assert.True(sound.bgthemeSource.mute);

		// A bend of the rail and its release make the cart jump, and the kid cries out (PlaySound
		// sets the pitch of the source it plays on).
		sound.voicesSource.pitch = 0;
		Run("touch 500 400", "move 500 300", "move 500 200", "frames 5", "release", "frames 5");
		Assert.Equal(1, sound.voicesSource.pitch);
	}

	[Fact]
	public void StatsPanelListsTheSavedTotalsInFrench()
	{
		// 3725 s is 1 h with 125 s left over, which shows as "01h 02m".
		PlayerPrefs.SetInt("spentTime", 3725);
		PlayerPrefs.SetInt("bestDistance", 210);
		PlayerPrefs.SetInt("bestScore", 340);
		PlayerPrefs.SetInt("money", 120);
		PlayerPrefs.SetInt("totalDistance", 900);
		PlayerPrefs.SetInt("nbGamePlayed", 7);
		// The fr-FR culture selects the French texts.
		CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
		Start();
		// Back closes the missions (the big panel moves away), so only the stats show.
		Run("click BtMissions", "click BtBack", "frames 60", "click BtStats");
		Assert.Empty(Labels("prize"));
		// Rows are taken from the first description label on, so any labels before them are left
		// out.
		string[] rows = Commands.Screen().SkipWhile(s => !s.StartsWith("lbl_description")).ToArray();
		Assert.Equal(new[]
		{
			"lbl_description: Temps passé", "lbl_value: 01h 02m",
			"lbl_description: Plus longue distance", "lbl_value: 210m",
			"lbl_description: Meilleur score", "lbl_value: 340",
			"lbl_description: Pieces recoltées", "lbl_value: 120",
			"lbl_description: Distance totale parcourue", "lbl_value: 900m",
			"lbl_description: Nombre de parties jouées", "lbl_value: 7",
		}, rows);
	}

	[Fact]
	public void OptionsResetAfterConfirmationAndOpenTheSocialPages()
	{
		PlayerPrefs.SetInt("bestScore", 340);
		PlayerPrefs.SetInt("tuto", 1);
		Start();
		Run("click BtOptions", "click BtReset");
		Assert.True(Shown("ConfirmReset") && !Shown("BtReset"));
		Run("click BtNo");
		Assert.True(!Shown("ConfirmReset") && Shown("BtReset"));

		StringWriter output = new StringWriter();
		// Social links are written to the console as OpenURL lines; Dispose puts the original
		// console back.
		Console.SetOut(output);
		Run("click BtTwitter", "click BtFacebook");
		Assert.Contains("OpenURL: https://twitter.com/", output.ToString());
		Assert.Contains("OpenURL: https://www.facebook.com/", output.ToString());

		// The reset reloads the scene; the next click waits for its Starts.
		Run("click BtReset", "click BtYes", "click BtOptions");
		Assert.Contains("lbl_bestScore: 0", Commands.Screen());
		Assert.Equal(0, PlayerPrefs.GetInt("bestScore"));
		// The reset also ticks the tutorial again, although tuto was 1.
		Assert.True(Shown("CheckTutoOn"));
	}

	/// <summary>Every text id that the code asks for: the literal ones in src/, the missions' and the store items'.</summary>
	[Theory]
	[InlineData("de-DE", "EN")]
	[InlineData("fr-FR", "FR")]
	public void EveryTextIdResolves(string culture, string language)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		RandomLandscape rl = Start();
		Language l = rl.myLanguage;
		// de-DE has no texts of its own, so English is chosen.
		Assert.Equal(language, l.selectedLanguage);
		string[] ids = Directory.GetFiles(Src(), "*.cs")
			.SelectMany(f => Regex.Matches(File.ReadAllText(f), "getText\\(\"([^\"]+)\"\\)").Select(m => m.Groups[1].Value))
			.Concat(rl.myMissions.tabMissions.Select(m => m._xml_id)).Distinct().ToArray();
		// The count guards against the regex silently matching nothing.
		Assert.True(ids.Length > 70);
		Assert.DoesNotContain(ids, id => l.getText(id) == "");
		StoreList store = rl.myStore.myStoreList;
		StoreObject[] items = store.tabCarts.Concat(store.tabKids).Concat(store.tabBonus).ToArray();
		Assert.DoesNotContain(items, o => o._name == "" || o._description == "");
	}

	[Theory]
	[InlineData(0, "00h 00m")]
	[InlineData(36600, "10h 10m")]
	[InlineData(367200, "102h 00m")]
	public void ConvertTimeGivesHoursAndMinutes(float seconds, string shown)
	{
		// 36600 s is 36000 + 600, so "10h 10m"; 367200 s is 102 h exactly, so hours do not wrap at
		// 24.
		Assert.Equal(shown, new GameObject("Stats").AddComponent<StatsMenu>().convertTime(seconds));
	}

	class PauseRecorder : MonoBehaviour
	{
		/// <summary>
		/// Counts the pause and resume messages this object receives.
		/// </summary>
		public int paused, resumed;
		void OnPauseGame() { paused++; }
		void OnResumeGame() { resumed++; }
	}

	[Fact]
	public void PauseGameTogglesTimeAndTellsEveryObject()
	{
		Start();
		PauseRecorder rec = new GameObject("Recorder").AddComponent<PauseRecorder>();
		PauseGame.instance.OnActivate();
		Assert.True(PauseGame.paused);
		Assert.Equal(0f, Time.timeScale);
		PauseGame.instance.OnActivate();
		Assert.False(PauseGame.paused);
		Assert.Equal(1f, Time.timeScale);
		// Two activations pause and then resume, and each one reaches the recorder once.
		Assert.Equal(new[] { 1, 1 }, new[] { rec.paused, rec.resumed });
	}
}
