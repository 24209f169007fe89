/*
 * Per-game counters for distance, score, gold, broken planks, ghost jumps and jumps. At the end of
 * a game SaveInUser adds them into the user's totals and posts a new best score or distance. It is
 * a plain class, not a MonoBehaviour, so its Start is never called by Unity.
 */
using UnityEngine;

public class SessionStats  {
	
	private float initTime;
	public int spentTime;
	public int nbMetres;
	public int score;
	public int nbGold;
	public int nbPlanchesCasses;
	public int nbGhostJump;
	public int nbJump;
	
	private RandomLandscape _mainScript;
	
	public SessionStats(RandomLandscape mainScript) {
		_mainScript = mainScript;
	}
	
	void Start () {
		
	}
	
	/// <summary>
	/// Score is not among the fields cleared here.
	/// </summary>
	public void reinitSession() {
		this.spentTime = 0;
		this.nbMetres = 0;
		this.nbGold = 0;
		this.nbPlanchesCasses = 0;
		this.nbGhostJump = 0;
		this.nbJump = 0;
	}
	

	
	public void SaveInUser(GameCenterConnect gc, GooglePlayConnect gp) {
		// spentTime is counted in frames and converted to whole seconds in place, e.g. 1800 frames
		// at 60 fps gives 30. Calling this twice would divide again.
		spentTime = Mathf.FloorToInt( spentTime / Application.targetFrameRate);
		UserInfos uI = _mainScript.myUserInfos;
		//sauver infos dans jeu
		uI.money += this.nbGold;
		uI.spentTime += this.spentTime;
		uI.totalDistance+=this.nbMetres;
		uI.nbEnemiesKill+=this.nbGhostJump;
		uI.nbBrokenWoods+=this.nbPlanchesCasses;
		uI.nbGamePlayed++;
		// The score is posted to Google Play only when it beats the stored best, and the same
		// holds for distance below.
		if(this.score > uI.bestScore) {
			uI.bestScore = this.score;
			Debug.Log("On envoie le score");
			gp.postScore(this.score);
		} 
		if(this.nbMetres > uI.bestDistance) {
			uI.bestDistance = this.nbMetres;
			gp.postDistance(this.nbMetres);
		}
	}
	
	public void DisplayStats() {
		Debug.Log("Metres: "+this.nbMetres);
		Debug.Log("Gold: "+this.nbGold);
		Debug.Log("Planches: "+this.nbPlanchesCasses);
		Debug.Log("Ghost: "+this.nbGhostJump);
	}
}
