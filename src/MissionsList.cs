using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives the mission list: a fixed table of goals, at most three running at once, checked against
/// per-run stats and paid out between runs.
/// </summary>
public class MissionsList : MonoBehaviour {
	
	public AlertPanel missionAlertPanel;
	public Mission[] tabMissions;
	/// <summary>
	/// Slot i mirrors the order missions were picked; only filled by reloadSelectedMission and
	/// never cleared, so entries can lag behind the list.
	/// </summary>
	public Mission[] tabSelectedMissions = new Mission[3];
	public List<Mission> listSelectedMissions = new List<Mission>();
	public int nbMission1 = 10;
	public int nbMission2 = 5;
	public int nbMission3 = 9;
	
	public int nextMissionId = 0;
	private bool activeMission = false;
	
	public RandomLandscape mainScript;

	
	void Start () {
        // Ids must equal array positions in practice: CheckMission switches on _id and the
        // selection walks the array in order, so earlier entries are offered first.
        tabMissions = new Mission[]{
            
new Mission(0, "Parcourir 150 m dans une partie", 100, 150, false),
new Mission(1, "Obtenir 300 points dans une partie", 100, 300, false),
new Mission(2, "Sauter sur 1 fantomes", 100, 1, false),
new Mission(3, "Recup 1 bonus", 100, 1, false),
new Mission(4, "Parcourir 300m en une partie", 100, 300, false),
new Mission(5, "Casser deux planche", 100, 2, false),
new Mission(6, "Mourir dans un trou", 100, 1, false),
new Mission(7, "Obtenir 30 pieces  au cours d'une meme partie", 200, 30, false),
new Mission(8, "Atteindre le X2", 200, 1, false),
new Mission(9, "Parcourir 500m  dans une partie", 200, 500, false),
new Mission(10, "Obtenir 600 points dans une partie", 200, 600, false),
new Mission(11, "??tre ratrappe par la scie", 200, 1, false),
new Mission(12, "Sauter sur 15 plateformes au cours d'une meme partie", 200, 15, false),
new Mission(13, "R??cup??rer 2 bonus dans une m??me partie", 200, 2, false),
new Mission(14, "Parcourir 5 000 m en tout", 300, 5000, true),
new Mission(15, "D??truire 5 obstacles dans une m??me partie", 200, 5, false),
new Mission(16, "Parcourir 100m en x2 ou plus", 200, 100, false),
new Mission(17, "Rouler 150m sur le sol", 200, 150, false),
new Mission(18, "Obtenir 800 points dans une partie", 200, 800, false),
new Mission(19, "Froler la scie pendant 50 m", 200, 50, false),
new Mission(20, "Sauter sur 20 plateformes au cours d'une m??me partie", 400, 20, false),
new Mission(21, "Obtenir 60 pieces au cours d'une meme partie", 400, 60, false),
new Mission(22, "Parcourir 800m en une partie", 400, 800, false),
new Mission(23, "Acheter un cart dans la boutique et l'utiliser", 400, 1, false),
new Mission(24, "Casser 30 planches en tout", 400, 30, true),
new Mission(25, "Rouler 200m sur le sol", 400, 200, false),
new Mission(26, "Atteindre le X3", 400, 1, false),
new Mission(27, "Parcourir 10 000 m en tout", 500, 10000, true),
new Mission(28, "Obtenir 1500 points dans une partie", 400, 1500, false),
new Mission(29, "Parcourir 200m en x2 ou plus", 400, 200, false),
new Mission(30, "Parcourir 1100m en une partie", 400, 1100, false),
new Mission(31, "Rouler 50m sur le 2??me ??tage", 400, 50, false),
new Mission(32, "Obtenir 80 pieces au cours d'une meme partie", 500, 80, false),
new Mission(33, "D??truire 10 obstacles", 500, 10, false),
new Mission(34, "Obtenir 1800 points dans une partie", 500, 1800, false),
new Mission(35, "Sauter sur 40 plateformes", 500, 40, false),
new Mission(36, "Acheter un bonus et l'utiliser", 500, 1, false),
new Mission(37, "Parcourir 500m en x2 ou plus", 500, 500, false),
new Mission(38, "Obtenir 2000 points dans une partie", 500, 2000, false),
new Mission(39, "Obtenir 100 pieces au cours d'une meme partie", 500, 100, false),
new Mission(40, "Parcourir 1 700m en une partie", 500, 1700, false),
new Mission(41, "D??truire 20 obstacles", 500, 20, false),
new Mission(42, "Obtenir 2300 points dans une partie", 600, 2300, false),
new Mission(43, "Parcourir 20 000 m en tout", 600, 20000, true)     };

	}
	
	/// <summary>
	/// The flag argument is ignored; any call turns checking on, and nothing here turns it off
	/// again.
	/// </summary>
	public void activeMissions(bool flag = true) {
		activeMission = true;
	}
	
	/// <summary>
	/// Marks every id saved in the user's mission list as completed before picking, so finished
	/// missions are never offered again; ids absent from the table are skipped.
	/// </summary>
	public void initAfterLoad() {
		if(this.mainScript.myUserInfos.missionList != null) {
			foreach(int id in this.mainScript.myUserInfos.missionList) {
				Mission m = this.searchIdMission(id);
				if(m != null) {
					m.isCompleted = true;
				}
			}
		}
		this.reloadSelectedMission();
	}
	
	public void checkMissions() {
		// Checking does nothing until activeMissions has been called and session stats exist.
		if(this.mainScript.mySessionStats != null && activeMission) {
			for(int i=0; i<listSelectedMissions.Count; i++) {
				this.CheckMission(listSelectedMissions[i]);	
			}	
		}
	}
	
	private void reloadSelectedMission() {
		// cpt starts at the number already running, so this only tops the list up to three; with
		// too few open missions the list simply stays shorter.
		for(int i=0,cpt=this.listSelectedMissions.Count; cpt<3 && i<this.tabMissions.Length; i++) {
			if(!tabMissions[i].isCompleted && !tabMissions[i].isRunning) {
				this.listSelectedMissions.Add(this.tabMissions[i]);
				this.tabMissions[i].isRunning = true;
				this.tabSelectedMissions[cpt] = this.tabMissions[i];
				cpt++;
			}
		}
	}
	
	/// <summary>
	/// Linear search by _id rather than index, so it still works if ids and positions ever drift
	/// apart; returns null when absent.
	/// </summary>
	private Mission searchIdMission(int id) {
		bool founded = false;
		int i=0;
		while(!founded && i<this.tabMissions.Length) {
			if(id == this.tabMissions[i]._id) {
				founded = true;	
			} else {
				i++;	
			}
		}
		if(founded) {
			return this.tabMissions[i];	
		} else {
			return null;	
		}
	}
	
	public void validMission(Mission m) {
		m.isCompleted = true;
		missionAlertPanel.displayPanel(this.mainScript.myLanguage.getText(m._xml_id));
	}
	
	/// <summary>
	/// Call between runs: completed missions are removed, recorded, paid and replaced. E.g. two of
	/// three done with prizes 100 and 200 adds 300 money and picks two new ones.
	/// </summary>
	public List<Mission> getNewMissions() {
		int cpt = 0;
		List<Mission> newList = new List<Mission>();
		for(int i=0; i<listSelectedMissions.Count; i++) {
			if(!listSelectedMissions[i].isCompleted) {
				newList.Add(listSelectedMissions[i]);
			} else {
				
				this.mainScript.myUserInfos.addMission(listSelectedMissions[i]._id);
				this.mainScript.myUserInfos.money+=listSelectedMissions[i]._prize;
				cpt++;
				// A finished long mission has its saved total reset to zero under its key.
				if(listSelectedMissions[i]._longMission) {
					PlayerPrefs.SetFloat("longMission_"+listSelectedMissions[i]._xml_id, 0);
				}
			}
			
		}
		listSelectedMissions = newList;
		this.reloadSelectedMission();
		return listSelectedMissions;
	}
	

	/// <summary>
	/// Returns true only on the call that completes the mission; already completed missions return
	/// false without rechecking.
	/// </summary>
	public bool CheckMission(Mission mission) {
		bool completed = false;
		SessionStats ss = this.mainScript.mySessionStats;
		if(!mission.isCompleted) {
			switch(mission._id) {
			case 0:
				//parcourir 150 m en une partie
				completed = checkDistance(mission);
				break;
			case 1:
				//Obtenir 300 points dans une partie
				completed = checkScore(mission);
				break;
			case 2:
				//Sauter sur 1 fantomes
				completed = checkVal(ss.nbGhostJump, mission);
				break;
			case 3:
				//Recup 1 bonus
				//Modification: recup 1 bonus magnet
				completed = checkVal(mainScript.scriptCart.nbMegaBonus, mission);
				break;
			case 4:
				//Parcourir 300m en une partie
				completed = checkVal(ss.nbMetres, mission);
				break;
			case 5:
				//Casser deux planche
				completed = checkVal(ss.nbPlanchesCasses, mission);
				break;
			case 6:
				//Mourir dans un trou
				if(mainScript.scriptCart.numDeath == 1) {
					completed = true;
				}
				break;
			case 7:
				//Obtenir 30 pieces  au cours d'une meme partie
				completed = checkVal(ss.nbGold, mission);
				break;
			case 8:
				//Atteindre le X2
				if(mainScript.myLifeBar.isX2) {
					completed = true;
				}
				break;
			case 9:
				//Parcourir 500m  dans une partie
				completed = checkDistance(mission);
				break;
			case 10:
				//Obtenir 600 points dans une partie
				completed = checkScore(mission);
				break;
			case 11:
				//Etre ratrappe par la scie
				if(mainScript.scriptCart.numDeath == 2) {
					completed = true;
				}
				break;
			case 12:
				//Sauter sur 15 plateformes au cours d'une meme partie
				completed = checkVal(mainScript.scriptCart.nbFloor1+mainScript.scriptCart.nbFloor2, mission);
				break;
			case 13:
				//Recup 2 bonus dans une meme partie
				//Modification:récupérer 2 bonus magnet dans une même partie
				completed = checkVal(mainScript.scriptCart.nbMegaBonus, mission);
				break;
			case 14:
				//Parcourir 5 000 m en tout
				completed = checkValLongMission(ss.nbMetres, mission);
				break;
			case 15:
				//Detruire 5 obstacles dans une partie
				completed = checkVal(mainScript.scriptCart.nbObstacles, mission);
				break;
			case 16:
				//Parcourir 100m en x2 ou plus
				completed = checkVal(mainScript.distanceX2+mainScript.distanceX3, mission);
				break;
			case 17:
				//Rouler 150 m sur le sol
				completed = checkVal(mainScript.scriptCart.nbMetresGround, mission);
				break;
			case 18:
				//Obtenir 800 points dans une partie
				completed = checkVal(ss.score, mission);
				break;
			case 19:
				//Froler la scie pendant 50 m
				if(mainScript.myLifeBar.prctLife < 0.3f) {
					completed = checkVal(mission.nbCompleted+1, mission);
				} else {
					completed = false;
				}
				break;
			case 20:
				//Sauter sur 20 plateformes au cours d'une meme partie
				completed = checkVal(mainScript.scriptCart.nbFloor1+mainScript.scriptCart.nbFloor2, mission);
				break;
			case 21:
				//Obtenir 60 pieces au cours d'une meme partie
				completed = checkVal(ss.nbGold, mission);
				break;
			case 22:
				//Parcourir 800m en une partie
				completed = checkDistance(mission);
				break;
			case 23:
				//Acheter un cart dans la boutique et l'utiliser
				completed = (mainScript.scriptCart.selectedKart > 0);
				break;
			case 24:
				//Casser 30 planches en tout
				completed = checkValLongMission(ss.nbPlanchesCasses, mission);
				break;
			case 25:
				//Rouler 200m sur le sol
				completed = checkVal(mainScript.scriptCart.nbMetresGround, mission);
				break;
			case 26:
				//Atteindre le X3
				if(mainScript.myLifeBar.isX3) {
					completed = true;
				}
				break;
			case 27:
				//Parcourir 10 000 m en tout
				completed = checkValLongMission(ss.nbMetres, mission);
				break;
			case 28:
				//Obtenir 1500 points dans une partie
				completed = checkScore(mission);
				break;
			case 29:
				//Parcourir 200m en x2 ou plus
				completed = checkVal(mainScript.distanceX2+mainScript.distanceX3, mission);
				break;
			case 30:
				//Parcourir 1100m en une partie
				completed = checkDistance(mission);
				break;
			case 31:
				//Rouler 50m sur le 2eme etage
				completed = checkVal(mainScript.scriptCart.nbMetresFloor2, mission);
				break;
			case 32:
				//Obtenir 80 pieces au cours d'une meme partie
				completed = checkVal(ss.nbGold, mission);
				break;
			case 33:
				//Detruire 10 obstacles dans une partie
				completed = checkVal(mainScript.scriptCart.nbObstacles, mission);
				break;
			case 34:
				//Obtenir 1800 points dans une partie
				completed = checkScore(mission);
				break;
			case 35:
				//Sauter sur 40 plateformes
				completed = checkVal(mainScript.scriptCart.nbFloor1+mainScript.scriptCart.nbFloor2, mission);
				break;
			case 36:
				//Acheter un bonus et l'utiliser
				completed = this.mainScript.boxUsedInAGame;
				break;
			case 37:
				//Parcourir 500m en x2 ou plus
				completed = checkVal(mainScript.distanceX2+mainScript.distanceX3, mission);
				break;
			case 38:
				//Obtenir 2000 points dans une partie
				completed = checkScore(mission);
				break;
			case 39:
				//Obtenir 100 pieces de monnaie dans une partie
				completed = checkVal(ss.nbGold, mission);
				break;
			case 40:
				//Parcourir 1 700m en une partie
				completed = checkDistance(mission);
				break;
			case 41:
				//Detruire 20 obstacles dans une partie
				completed = checkVal(mainScript.scriptCart.nbObstacles, mission);
				break;
			case 42:
				//Obtenir 2300 points dans une partie
				completed = checkScore(mission);
				break;
			case 43:
				//Parcourir 20 000 m en tout
				completed = checkValLongMission(ss.nbMetres, mission);
				break;
			default:
				break;
			}
			
			if(completed) {
				this.validMission(mission);
			}
		}
		return completed;
	}
	
	/// <summary>
	/// Also stores the value as displayed progress, overwriting it even when lower than before.
	/// </summary>
	public bool checkVal(float val, Mission m) {
		m.nbCompleted = val;
		return val >= m._nbMax;
	}
	
	public bool checkValLongMission(float val, Mission m) {
		// Saved total plus this run: e.g. 4200 saved and 900 this run gives 5100, which meets
		// 5000.
		m.nbCompleted = val+PlayerPrefs.GetFloat("longMission_"+m._xml_id);
		return m.nbCompleted >= m._nbMax;
	}
	
	/// <summary>
	/// Stores nbCompleted, which already includes the saved total, so repeated saves do not
	/// double-count; only missions currently selected are written.
	/// </summary>
	public void saveLongMissions() {
		for(int i=0; i<this.listSelectedMissions.Count; i++) {
			Mission m = this.listSelectedMissions[i];
			if(m._longMission) {
				PlayerPrefs.SetFloat("longMission_"+m._xml_id, m.nbCompleted);
			}
		}
	}
	
	public bool checkDistance(Mission m) {
		float val = mainScript.distance;
		m.nbCompleted = val;
		return val >= m._nbMax;
	}
	
	public bool checkScore(Mission m) {
		float val = mainScript.mySessionStats.score;
		m.nbCompleted = val;
		return val >= m._nbMax;
	}
	
}
