// The engine player: registers the scenes, loads the splash, then runs the commands read on
// standard input until quit or the end of the input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Player.LoadLevel("Loading");
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line))
		{
		}
	}
}
