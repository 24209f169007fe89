// Stand-in for the engine's Social API (leaderboards): a sign-in stand-in. The local user's
// Authenticate answers signed in; ReportScore and ShowLeaderboardUI print what they would send or show.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social.ReportScore " + score + " to " + board);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Social.ShowLeaderboardUI");
		}
	}

	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("Social.localUser.Authenticate: signed in");
			callback(true);
		}
	}
}
