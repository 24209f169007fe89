using UnityEngine;

public class GooglePlayConnect : MonoBehaviour {

	/// <summary>
	/// Static, so every instance reads the same flag; nothing in this class sets it.
	/// </summary>
	public static bool gpIsConnected = false;

	// Use this for initialization
	void Start () {
	
	}

	public void connectToPlayStore() {

	}

	public void postScore(int score) {

	}

	/// <summary>
	/// Only logs a message; nothing is posted from here.
	/// </summary>
	public void postDistance(int distance) {
		print ("On envoie le score2");
	}

	public void showGooglePlay() {

	}

	// Update is called once per frame
	void Update () {
	
	}
}
