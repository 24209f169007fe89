/*
 * Runs the end-of-run screen. displayPanel parses the score, gold and distance strings, rebuilds
 * one row for each mission and plays the entry tweens. tweenComplete either counts the labels up
 * from 0 and settles the missions, or, after nextClick, restarts or reloads the scene. Completed
 * missions add their prize to goldTarget before the gold count starts. A timer later adds rows for
 * new missions, or shows the congratulations panel when there are none.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndGamePanel: MonoBehaviour {
	
	public TweenPosition tweenBtnext;
	public TweenPosition tweenScore;
	public TweenPosition tweenPause;

	public TweenPosition tweenPos;
	public TweenAlpha tweenFade;
	public TweenAlpha tweenFadeEnd;
	public GameObject iconeRecord;
	public TweenScale tweenScaleRecord;

	public UILabel lbl_distance;
	public UILabel lbl_score;

	int distanceTarget;
	int scoreTarget;
	int goldTarget;
	public UILabel lbl_gold;

	public UILabel lbl_mission1,lbl_mission2,lbl_mission3;
	public UIPanel MissionsPanel;
	public GameObject instanceMission;
	
	Mission[] tabMissions = new Mission[3];
	List<Mission> newMissions = new List<Mission>();
	List <GameObject> tabMissionsDisplay = new List<GameObject>();
	private float missionHeight = 80;
	

	bool anim = false;
	public RandomLandscape mainScript;

	public UnityEngine.Animator HeadSprite;
	public PackedSprite cartSprite;

	public bool isReplay;

	public GameObject congratsPanel;
	// Use this for initialization
	void Start () {
		NGUITools.SetActive(this.gameObject, false);
	}

	

	public void displayPanel(string score, string gold, string distance, Mission[] tabM, List<Mission> listMissions) {
		
		NGUITools.SetActive(this.gameObject, true);
		lbl_score.text = "0";
		lbl_distance.text = "0";
		// int.Parse throws FormatException on non-numeric text, before any row is built.
		distanceTarget = int.Parse(distance);
		scoreTarget = int.Parse(score);


		goldTarget = int.Parse(gold);

		tabMissions = tabM;
		// Rows of an earlier call are replaced.
		foreach (GameObject row in tabMissionsDisplay) Destroy(row);
		tabMissionsDisplay.Clear();
		for (int i = 0;i< listMissions.Count;i++){
		tabMissionsDisplay.Add(NGUITools.AddChild(MissionsPanel.gameObject,instanceMission));

		tabMissionsDisplay[i].GetComponent<MissionEndDisplay>().setInfos(listMissions[i],false);
		// Rows stack downward 80 units apart, so row 2 sits at y -160.
		tabMissionsDisplay[i].transform.localPosition = new Vector3(0,-i*missionHeight,0);
		}


		newMissions = mainScript.myMissions.getNewMissions();
		tweenBtnext.Play(true);
		tweenPos.Play(true);
		tweenFade.from = 0;
		
		tweenFade.to = 1;
		tweenFade.Play(true);
		tweenPause.Play(false);

		HeadSprite.Play("kid_"+mainScript.myStore.selectedKid._posImg);
		cartSprite.SetFrame(0,mainScript.myStore.selectedKart._posImg);

		// A missing bestScore key reads as 0, so any positive first score shows the record icon.
		if(int.Parse(score) > PlayerPrefs.GetInt("bestScore")){
				iconeRecord.SetActive(true);
			}
	}


	void animMissions(Mission[] tabMissions) {
		float delay = 0;
		bool[] delaying = new bool[3];
		List<GameObject> remainingMissions = new List<GameObject>();
		for(int i = 0; i<tabMissionsDisplay.Count;i++){
			MissionEndDisplay refMissionDisplay = tabMissionsDisplay[i].GetComponent<MissionEndDisplay>();
			print(refMissionDisplay);
			if(refMissionDisplay.refMission.isCompleted){
				refMissionDisplay.removeMission(this.gameObject);
				// This runs before tweenComplete creates the gold TweenValue, so the count-up
				// already includes these prizes.
				goldTarget += refMissionDisplay.refMission._prize;
			}
			else {
				remainingMissions.Add(tabMissionsDisplay[i]);
			}
				

		}
		tabMissionsDisplay = remainingMissions;
		this.gameObject.AddComponent<TimerCallback>().initTimer(2, this.gameObject,"testFunction",false);
		
	}

	void endGame() {
		congratsPanel.SetActive(true);
		mainScript.myUserInfos.resetMissions();

		// Stores money as the in-memory amount plus 2000.
		PlayerPrefs.SetInt("money",mainScript.myUserInfos.money + 2000);

	}

	void testFunction(string param) {

		int j =0;
		// The loop starts at the number of rows left, so newMissions entries below that index get
		// no row. With 1 row left and 3 new missions, entries 1 and 2 get rows at y -80 and -160.
		for(int i = tabMissionsDisplay.Count; i< newMissions.Count;i++){


			GameObject go =  NGUITools.AddChild(MissionsPanel.gameObject,instanceMission);
			go.transform.localPosition = new Vector3(0,-i*missionHeight,0);
			go.GetComponent<MissionEndDisplay>().setInfos(newMissions[i],false);
			j++;
		}
		if(newMissions.Count == 0){
			endGame();
		}
	}





	float moveMission(GameObject mission, float position) {
		iTween.MoveTo(mission, iTween.Hash("y",position,"islocal",true, "time",0.5f));
		return mission.GetComponent<MissionEndDisplay>().height;
	}

	void removeNextMission() {
		int i = 0;
		foreach(GameObject mission in tabMissionsDisplay){
			moveMission(mission,  (-i*missionHeight));
			i++;
		}

	}




	
	

	void tweenComplete () {
		
		// Below 600 local y, the missions settle and the labels count up. Otherwise isReplay
		// chooses a restart over a scene reload.
		if (transform.localPosition.y < 600) {
			animMissions(tabMissions);
			anim = true;



		
			TweenValue distanceTween = new TweenValue(this.gameObject, "distanceTweenUpdate",0,distanceTarget,1.5f);
			TweenValue moneyTween = new TweenValue(this.gameObject, "moneyTweenUpdate",0,goldTarget,1f);
			TweenValue scoreTween = new TweenValue(this.gameObject, "scoreTweenUpdate",0,scoreTarget,1f);
		}
		else {
			if(isReplay){
				mainScript.restart();
			}
			else {
			mainScript.reloadScene("");
			}

		}
	}


	void moneyTweenUpdate(int updateValue) {
		lbl_gold.text = updateValue+"";
	}

	void scoreTweenUpdate(int updateValue) {
		// The score sound plays only when the shown number changes, not when a value repeats.
		if(lbl_score.text != updateValue+""){
			mainScript.mySounds.playScoreEnd();
		}
		lbl_score.text = updateValue+"";
	}

	void distanceTweenUpdate(int updateValue) {
		lbl_distance.text = updateValue+"";
	}

	void nextClick(string buttonName){


		if(buttonName == "replay"){
			// Any other name leaves isReplay as it was. Both paths then reverse the panel tweens.
			isReplay = true;
		}
		tweenBtnext.Play(false);
		tweenPos.Play(false);
	}
	
}
