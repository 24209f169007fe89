using UnityEngine;

/// <summary>
/// Signs in at Start; the leaderboard button follows the sign-in.
/// </summary>
public class GameCenterConnect : MonoBehaviour {
	private bool isAuthentified = false;
	public GameObject ldbActive;
	public GameObject ldbInactive;

	// Use this for initialization
	void Start () {
		Social.localUser.Authenticate(ProcessAuthentication);
	}

	void ProcessAuthentication(bool success) {
		isAuthentified = success;
		ldbActive.SetActive(success);
		ldbInactive.SetActive(!success);
	}

	public void ReportScore(int score, string leaderboardID) {
		Social.ReportScore(score, leaderboardID, success => print("Score reported: " + success));
	}

	void showGameCenter() {
		Social.ShowLeaderboardUI();
	}
}
