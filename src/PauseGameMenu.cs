/*
 * Opens and closes the pause menu. On the first display it builds one row for each non-null
 * selected mission. On every display it refreshes the progress text, plays the open tweens, fades
 * the backdrop to 0.7 and pauses the game. Hiding plays the close tweens and starts the replay
 * countdown with no callback. ResumeGame resumes play only once that countdown is no longer
 * running.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PauseGameMenu : MonoBehaviour {

    public RandomLandscape mainScript;
	public TweenPosition pausePanelTween;
    public TweenPosition pauseBtnTween;
    public TweenPosition pauseMenuPanelTween;
    public TweenAlpha  tweenFade;
    public TimerReplay myTimer;
    public UIPanel missionsListPanel;
    public GameObject missionPauseObj;
    public CustomCheckbox musicCheckB;
    public CustomCheckbox soundCheckB;
    public GameInterfaceControl GIControl;
    public UILabel lbl_currentMission;

    /// <summary>
    /// Rows follow the order of the non-null missions; an empty list means the rows have not been
    /// built yet.
    /// </summary>
    private List<GameObject> tabMissionsDisplay = new List<GameObject>();


	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// Builds the pause rows once, placing them 80 units apart. Null missions get no row, so rows
    /// are counted by i and missions read by slot index j.
    /// </summary>
    void initPauseMenu() {

        this.lbl_currentMission.text = mainScript.myLanguage.getText("currentMission");
        Mission[] tabMissions = mainScript.myMissions.tabSelectedMissions;
        int i = 0;
        int j = 0;

        foreach(Mission m in tabMissions){
            if (m != null)
            {

                tabMissionsDisplay.Add(NGUITools.AddChild(missionsListPanel.gameObject, missionPauseObj));
                tabMissionsDisplay[i].transform.localPosition = new Vector3(0, -i*80,0);

                tabMissionsDisplay[i].GetComponent<MissionPauseDisplay>().lbl_missionName.text = mainScript.myLanguage.getText(tabMissions[j]._xml_id);
                i++;
            }
            j++;
        }

        // The checkbox states are synced from the stored flags; a value other than 1 leaves the
        // checkbox untouched.
        if (PlayerPrefs.GetInt("isMusic") == 1)
        {
            musicCheckB.forceActivation(false);
        }

        if (PlayerPrefs.GetInt("isSound") == 1)
        {
            soundCheckB.forceActivation(false);
        }
    }

    public void displayPauseMenu(string param = "")
    {
        // Rows are built once, so later displays assume the same number of non-null missions; more
        // would make tabMissionsDisplay[i++] run past the rows.
        if (tabMissionsDisplay.Count <= 0)
        {
            initPauseMenu();
        }

        Mission[] tabMissions = mainScript.myMissions.tabSelectedMissions;
        int i = 0;
        int j = 0;

        foreach (Mission m in tabMissions)
        {
            if (m != null)
            {

                // i advances only for non-null missions, which matches the order used in
                // initPauseMenu.
                MissionPauseDisplay mpd = tabMissionsDisplay[i++].GetComponent<MissionPauseDisplay>();

                // Missions with a count of 1 or less keep the plain label set when the rows were
                // built.
                if (m._nbMax > 1)
                {
                    mpd.lbl_missionName.text = mainScript.myLanguage.getText(tabMissions[j]._xml_id) + "  (" + m.nbCompleted + "/" + m._nbMax + ")";
                }
                
            }
            j++;
        }


        this.pausePanelTween.Play(true);
        this.pauseBtnTween.Play(false);
        pauseMenuPanelTween.Play(true);
        // from and to are set before every play, so the fade always runs between 0 and 0.7.
        this.tweenFade.from = 0;
        this.tweenFade.to = 0.7f;
        this.tweenFade.Play(true);
        PauseGame.Pause();

    }

    public void tweenBackPauseMenu() {

        this.pausePanelTween.Play(false);
        pauseMenuPanelTween.Play(false);
    }

    public void hidePauseMenu(string param = "") {

        this.pausePanelTween.Play(false);
        pauseMenuPanelTween.Play(false);
        this.tweenFade.from = 0;
        this.tweenFade.to = 0.7f;
        tweenFade.Play(false);
        // A null target and an empty function name mean the countdown ends without sending any
        // message.
        this.myTimer.launchTimer(null, "");
    }

    void ResumeGame() {

        // While the countdown is running, resume requests are ignored.
        if (!myTimer.isLaunched)
        {
            PauseGame.Resume();
            pauseBtnTween.Play(true);
            myTimer.gameObject.SetActive(false);
            GIControl.setInGame(true);
        }
    }

}
