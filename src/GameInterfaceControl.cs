/*
 * Switches the interface between play and menus. setInGame(true) turns the five overlay objects
 * off and false turns them on. setPause turns them on and opens the pause menu. The HUD tweens
 * play forward to show and backward to hide.
 */
using UnityEngine;

public class GameInterfaceControl : MonoBehaviour {

	public GameObject AnchorBR,AnchorCenter, ButtonPausePanel, MissionPausePannel, EndPanel;
	public TweenPosition tweenPause, tweenScore;
	void Awake() {

	}

	public void setInGame(bool isGame) {
		AnchorBR.SetActive(!isGame);
		AnchorCenter.SetActive(!isGame);
		ButtonPausePanel.SetActive(!isGame);
		MissionPausePannel.SetActive(!isGame);
		EndPanel.SetActive(!isGame);

	}

	public void hidePausePanel() {
		MissionPausePannel.GetComponent<PauseGameMenu>().tweenBackPauseMenu();
	}

	public void displayHUD() {
		tweenPause.Play(true);
		tweenScore.Play(true);
	}

	public void hideHUD() {
		tweenPause.Play(false);
		tweenScore.Play(false);
	}

	public void setPause(string param) {
		setInGame(false);
		MissionPausePannel.GetComponent<PauseGameMenu>().displayPauseMenu("");
	}
}
