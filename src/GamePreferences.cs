/*
 * Saves and loads UserInfos through PlayerPrefs, with UserInfos doing the reads and writes itself.
 * resetAllInfos deletes every PlayerPrefs key.
 */
using UnityEngine;

public class GamePreferences : MonoBehaviour {
	private RandomLandscape mainScript;
	private string fileName = "highscores5.dat";
	public int highScores;
	
	public void SaveInfos(UserInfos infosInstance) {
		infosInstance.saveInPlayerPrefs();
	}
	
	public UserInfos LoadInfos() {
		UserInfos result = new UserInfos();
		result.setPlayerPrefs();
		
		return result;
	}
	
	public void resetAllInfos() {
		PlayerPrefs.DeleteAll();
	}
	
	// Use this for initialization
	void Start () {
	
	}
}
