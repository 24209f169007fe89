/*
 * Runs the large menu panel with its missions, stats and options panels. A menu button name picks
 * one panel, turns its children on and sets the title from a localized string. showEvent turns the
 * shown panel off once this panel sits above y 500. Start turns all three off, so none shows
 * before a click.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;

public class BigPanelEvents : MonoBehaviour {

	public GameObject MissionsPanel;
	public GameObject ScorePanel;
	public GameObject OptionsPanel;
	/// <summary>
	/// Last panel picked by onMenuClick; null until the first click.
	/// </summary>
	private GameObject DisplayedPanel;

	public GameObject confirmationResetPanel;
	public GameObject resetButton;

	public GameObject restoreLabel;
	public GameObject tutoCheckBox;
	public TweenPosition titlePanel;
	public RandomLandscape mainScript;

	public Language myLanguage;
	public UILabel titleLabel;

	public string missionName, statsName, optionsName;
	private bool firstClick = false;

	// Use this for initialization
	void Start () {
		desactiveAll ();
	}
	
	public void hideEvent() {
	}
	
	public void showEvent() {
		// The shown panel is turned off only past 500 local y; lower positions leave it as it is.
		if (transform.localPosition.y > 500) {	
			desactivePanel (DisplayedPanel);
		} else {
			
		}
	}

	/// <summary>
	/// Takes the button name string that CallEventButton sends. Each known name sets DisplayedPanel
	/// and turns its children on. An unknown name only reverses the title tween. The earlier panel
	/// is not turned off here; showEvent does that.
	/// </summary>
	void onMenuClick(string buttonName) {

		titlePanel.Play(false);

		
		if (buttonName == "missions") {
			DisplayedPanel = MissionsPanel;
			NGUITools.SetActiveChildren(DisplayedPanel,true);
		
			titleLabel.text = missionName;
		}
		if (buttonName == "stats") {
			DisplayedPanel = ScorePanel;
			NGUITools.SetActiveChildren(DisplayedPanel,true);
			ScorePanel.GetComponent<StatsMenu>().activate();
			titleLabel.text = statsName;
		}
		if (buttonName == "options") {
			DisplayedPanel = OptionsPanel;
			// Options moves back to x 0 each time it opens, and keeps its y and z.
			OptionsPanel.transform.localPosition = new Vector3(0,OptionsPanel.transform.localPosition.y,OptionsPanel.transform.localPosition.z);
			NGUITools.SetActiveChildren(DisplayedPanel,true);
			confirmationResetPanel.SetActive(false);
			titleLabel.text = optionsName;
		}

	}

	void desactiveAll(){
		desactivePanel (MissionsPanel);
		desactivePanel (ScorePanel);
		desactivePanel (OptionsPanel);

	}

	void activePanel(GameObject pan) {
		NGUITools.SetActiveChildren(pan,true);
	}

	void desactivePanel(GameObject pan) {
		NGUITools.SetActiveChildren(pan,false);
	}

	public void displayConfirmationReset() {
		confirmationResetPanel.SetActive(true);
		resetButton.SetActive(false);
	}

	public void undisplayConfirmationReset() {
		confirmationResetPanel.SetActive(false);
		resetButton.SetActive(true);
	}

	public void restoreOffers() {
		print (mainScript);
		mainScript.myBatch.Restore ();
	}

	public void OpenTwitterPage() {

		float startTime = Time.timeSinceLevelLoad;

		Application.OpenURL("twitter:///user?screen_name=Pelvador ");
		
		if( Time.timeSinceLevelLoad - startTime <= 1f )
			Application.OpenURL("https://twitter.com/Pelvador");
	}

	public void OpenFacebookPage() {


		float startTime = Time.timeSinceLevelLoad;
		
		Application.OpenURL("fb://profile/115755978581949");
		
		if( Time.timeSinceLevelLoad - startTime <= 1f )
			Application.OpenURL("https://www.facebook.com/PanicTrainTheGame");
	}


}
