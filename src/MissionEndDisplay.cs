/*
 * Fills one mission row from a Mission: the localized text for its key, an optional progress count
 * and the prize. removeMission destroys the lock, plays its effect, then shrinks the row and calls
 * removeNextMission on the parent it is given.
 */
using UnityEngine;

public class MissionEndDisplay : MonoBehaviour {

    public RandomLandscape mainScript;
    public UILabel description;
    public UILabel prize;
    public GameObject Cadenas;
    public ParticleSystem CadenasEffect;

    public Mission refMission;

    public float height = 90f;


	// Use this for initialization
	void Start () {
	
	}


    /// <summary>
    /// With onlyLong false, progress comes from the live nbCompleted when _nbMax is above 1. With
    /// it true, only long missions show progress, read from PlayerPrefs under "longMission_" plus
    /// the key, for example "(4/10)".
    /// </summary>
    public void setInfos(Mission mission, bool onlyLong = false) {

        if (mainScript == null) {
            mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();
        }

        refMission = mission;
        string s = mainScript.myLanguage.getText(mission._xml_id);

        if (!onlyLong)
        {
            
            if (mission._nbMax > 1)
            {
                s = s + "  (" + mission.nbCompleted + "/" + mission._nbMax + ")";
            }
        }
        else {
            if (mission._longMission)
            {
                s = s + "  (" + PlayerPrefs.GetFloat("longMission_" + mission._xml_id) + "/" + mission._nbMax + ")";
            }
        }
        description.text = s;
        prize.text = mission._prize + "";
    }

    public void removeMission(GameObject parentGO)
    {
        NGUITools.Destroy(Cadenas);
        this.CadenasEffect.Play(true);
        // The 1.2 s delay lets the effect play before the row collapses to zero height over 0.5 s.
        iTween.ScaleTo(gameObject, iTween.Hash("y", 0, "time", 0.5f, "delay", 1.2f, "oncompletetarget", parentGO, "oncomplete", "removeNextMission"));

    }
	
	
    public void updateVal() {
        print("helllo");
    }
}
