using UnityEngine;

/// <summary>
/// Every method body here is empty, so calling one does nothing.
/// </summary>
public class GameCenterConnect : MonoBehaviour {
	private bool isAuthentified = false;
	public GameObject ldbActive;
	public GameObject ldbInactive;

	// Use this for initialization
	void Start () {

	}

	void ProcessAuthentication(bool success) {
	}

	public void ReportScore(int score, string leaderboardID) {
	}

	void showGameCenter() {

	}
}
