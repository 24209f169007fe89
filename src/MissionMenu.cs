/*
 * Shows up to three selected missions in three fixed slots, with long-mission progress. setItems
 * must run after mainScript.myMissions is filled.
 */
using UnityEngine;

public class MissionMenu : MonoBehaviour {

    public RandomLandscape mainScript;
    private MissionsList listMissions;
    public MissionEndDisplay mission1;
    public MissionEndDisplay mission2;
    public MissionEndDisplay mission3;

    // Use this for initialization
    void Start () {
    
    }

    public void setItems() {

        this.listMissions = mainScript.myMissions;
        fillMission(1, mission1);
        fillMission(2, mission2);
        fillMission(3, mission3);
    }

    public void fillMission(int numMission,MissionEndDisplay missionDisplay) {

        // Slot n shows list entry n-1; with two missions, slot 3 is hidden.
        if (listMissions.listSelectedMissions.Count >= numMission) {
            missionDisplay.setInfos(listMissions.listSelectedMissions[numMission-1], true);
        } else {
            missionDisplay.gameObject.SetActive(false);
        }
    
    }

    // Update is called once per frame
    void Update () {
	
	}
}
