using UnityEngine;

public class GooglePlayConnect : MonoBehaviour {

	/// <summary>
	/// Static, so every instance reads the same flag; set by the sign-in.
	/// </summary>
	public static bool gpIsConnected = false;

	// Use this for initialization
	void Start () {
		connectToPlayStore();
	}

	public void connectToPlayStore() {
		Social.localUser.Authenticate(success => gpIsConnected = success);
	}

	public void postScore(int score) {
		Social.ReportScore(score, "YOUR_SCORE_LEADERBOARD_ID", success => print("Score reported: " + success));
	}

	public void postDistance(int distance) {
		print ("On envoie le score2");
		Social.ReportScore(distance, "YOUR_DISTANCE_LEADERBOARD_ID", success => print("Distance reported: " + success));
	}

	public void showGooglePlay() {
		Social.ShowLeaderboardUI();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
