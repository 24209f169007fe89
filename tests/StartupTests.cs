// Start-up, through the host's own scenes and commands: the splash, then MainScene's menu
// with its labels in the system language, the best score and three missions chosen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartupTests : HostTest
{
	[Theory]
	[InlineData("en-US", "lbl_store: Store", "Travel 150 m in one run")]
	[InlineData("fr-FR", "lbl_store: Boutique", "Parcourir 150 m dans une partie")]
	public void SplashThenMenu(string culture, string storeLabel, string firstMission)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Player.LoadLevel("Loading");
		Commands.Frames(179);
		Assert.Contains("[scene] Loading", output.ToString());
		Assert.DoesNotContain("[scene] MainScene", output.ToString());
		Commands.Frames(21);
		Assert.Contains("[scene] MainScene", output.ToString());

		Commands.Run("click BtMissions");
		string[] screen = Commands.Screen().ToArray();
		Assert.Contains(storeLabel, screen);
		Assert.Contains("lbl_bestScore: 0", screen);
		string[] missions = screen.Where(s => s.StartsWith("description: ")).ToArray();
		Assert.Equal(3, missions.Length);
		Assert.StartsWith("description: " + firstMission, missions[0]);
		Assert.DoesNotContain(missions, s => s == "description: ");
	}
}
