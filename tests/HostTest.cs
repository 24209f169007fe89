// The test classes' shared base: each test starts on a fresh temp saved-data file of its own
// (UNITY_PLAYERPREFS, emptied) with the host's scenes registered, and hands back the saved-data
// setting, the UI culture and the console it found; with the helpers the classes use alike.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable
{
	protected readonly string prefs = Path.GetTempFileName();
	readonly string oldPrefs = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
	readonly CultureInfo oldCulture = CultureInfo.CurrentUICulture;
	readonly TextWriter oldOut = Console.Out;

	protected HostTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		PlayerPrefs.DeleteAll();
		Scenes.Register();
	}

	public virtual void Dispose()
	{
		Console.SetOut(oldOut);
		CultureInfo.CurrentUICulture = oldCulture;
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", oldPrefs);
		File.Delete(prefs);
	}

	/// <summary>The texts of the active labels of that name, in scene order.</summary>
	protected static string[] Labels(string name)
	{
		return Commands.Screen().Where(s => s.StartsWith(name + ": ")).Select(s => s.Substring(name.Length + 2)).ToArray();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run(line);
	}

	/// <summary>Frames until done holds, which it must within max (by default a minute of game time); returns how many ran.</summary>
	protected static int Until(Func<bool> done, int max = 3600)
	{
		int n = 0;
		for (; n < max && !done(); n++)
			Commands.Frames(1);
		Assert.True(done());
		return n;
	}

	protected static RandomLandscape Landscape()
	{
		return (RandomLandscape)UnityEngine.Object.FindObjectOfType(typeof(RandomLandscape));
	}

	/// <summary>MainScene loaded and run for that many frames: its RandomLandscape.</summary>
	protected static RandomLandscape LoadMain(int frames)
	{
		Player.LoadLevel("MainScene");
		Commands.Frames(frames);
		return Landscape();
	}
}
