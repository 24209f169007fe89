/*
 * Applies a Language to the menus. SetLabels keeps the language and sets every label from its text
 * key. It hands the three menu titles to BigPanelEvents, then has the stats and mission menus
 * rebuild their items.
 */
using UnityEngine;

public class LanguageInterface : MonoBehaviour {

	public UILabel lbl_store;
	public UILabel lbl_missions;
	public UILabel lbl_stats;
	public UILabel lbl_htp;
	public UILabel lbl_back;
	public UILabel lbl_buy;
	public UILabel lbl_earned;
	public UILabel lbl_getMore;
	public UILabel lbl_kids;
	public UILabel lbl_karts;
	public UILabel lbl_bonus;
	public UILabel lbl_music;
	public UILabel lbl_tutorial;
	public UILabel lbl_tutorial2;
	public UILabel lbl_reset;
	public UILabel lbl_credits;
	public UILabel lbl_resetNo;
	public UILabel lbl_resetYes;
	public UILabel lbl_resetData;
	public UILabel lbl_quitGame;
	public UILabel lbl_replayGame;
	public UILabel lbl_useBonus;
	public UILabel lbl_quitPause;
	public UILabel lbl_resumePause;
	public UILabel lbl_replayPause;
	public UILabel lbl_congrats;
	public UILabel lbl_allMissions;
	public UILabel lbl_specialPrize;
	public BigPanelEvents bigPanel;
	public Language myLanguage;
	public StatsMenu myStatsMenu;
	public MissionMenu myMissionMenu;
	// Use this for initialization
	void Start () {
	
	}

	public void SetLabels(Language l) {
		myLanguage = l;
		lbl_store.text = l.getText("store");
		lbl_missions.text = l.getText("missions");
		lbl_stats.text = l.getText("stats");
		// The options label reads the options key. Some keys below fill two labels each, such as
		// tutorial, quit and restart.
		lbl_htp.text = l.getText("options");
		lbl_back.text = l.getText("back");
		lbl_buy.text = l.getText("buy");
		lbl_earned.text = l.getText("earned");
		lbl_getMore.text = l.getText("getMore");
		lbl_kids.text = l.getText("kids");
		lbl_karts.text = l.getText("karts");
		lbl_bonus.text = l.getText("bonus");
		lbl_music.text = l.getText("musicandsound");
		lbl_tutorial.text = l.getText("tutorial");
		lbl_tutorial2.text = l.getText("tutorial");
		lbl_reset.text = l.getText("reset");
		lbl_resetYes.text = l.getText("yes");
		lbl_resetNo.text = l.getText("no");
		lbl_resetData.text = l.getText("resetdata");
		// These are only stored here. BigPanelEvents copies them into its title on the next menu
		// click, so an open panel keeps its old title.
		bigPanel.missionName = l.getText("missions");
		bigPanel.statsName=l.getText("stats");
		bigPanel.optionsName = l.getText("options");
		lbl_quitGame.text = l.getText("quit");
		lbl_replayGame.text = l.getText("restart");
		lbl_quitPause.text = l.getText("quit");
		lbl_resumePause.text = l.getText("resume");
		lbl_replayPause.text = l.getText("restart");
		lbl_congrats.text = l.getText("congrats");
		lbl_allMissions.text = l.getText("allMissions");
		lbl_specialPrize.text = l.getText("specialPrize");
		// The menus are rebuilt last, after myLanguage and every label are set.
		myStatsMenu.setItems();
		myMissionMenu.setItems();
	}
}
