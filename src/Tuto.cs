/*
 * Runs the tutorial as numbered steps. initTuto takes the landscape script, shows the hand and
 * TutoPanel and enters step 1; each nextObjective call marks the current objective, plays the gold
 * sound and advances one step. Step 10 schedules endTuto four seconds later through a
 * TimerCallback, and endTuto hands control back to normal play.
 */
using UnityEngine;

public class Tuto : MonoBehaviour
{	
	#region attributs
	private RandomLandscape _mainScript;
	public int step=0;
	private int nbStep=4;
	private int nbObjectives1 = 3;
	public int objective=1;
	private bool step1High=false;
	private bool step1Down=false;
	private int initJump=0;
	
	private TutoPanel tutoPanel;
	private Animator tutoHand;
	private TimerReplay myTimer;
	private Language myLanguage;
	#endregion
	
	#region initialization
	// Use this for initialization
	void Start ()
	{
	
	}
	#endregion
	
	#region function
	public void initTuto(RandomLandscape mainScript)
	{
		
		_mainScript=mainScript;
		tutoPanel=GameObject.Find("TutoPanel").GetComponent<TutoPanel>();
		myLanguage=mainScript.myLanguage;
		
		//Initialization
		mainScript.tutoHand.SetActive(true);
		tutoHand=mainScript.tutoHand.GetComponent<Animator>();
		
		
		tutoPanel.display(true);
		
		nextStep();
	}
	#endregion
	
	#region gameLoop
	//Pour ne pas surcharger, le nombre d'step tuto ajustable
	public void nextStep()
	{
		// Steps 2 to 4 change nothing on screen, so three objectives pass before the next text;
		// any step past 10 does nothing.
		step++;
		
		switch(step)
		{			
		case 1:
			tutoPanel.setText(myLanguage.getText("tuto_step01"));
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			//Animation premier obstacle qui apparaît
			tutoHand.Play("tuto1");
			
			//txt
			tutoPanel.setText(myLanguage.getText("tuto_step02"));
			break;
		case 6:
			//txt
			tutoPanel.setText(myLanguage.getText("tuto_step03"));
			break;
		case 7:
			
			tutoHand.gameObject.SetActive(false);
			tutoPanel.setText(myLanguage.getText("tuto_step04"));
			break;
			
		case 8:
			
			tutoPanel.setText(myLanguage.getText("tuto_step05"));
			//pour parler des impy & co
			break;
			
		case 9:
			//e phase finale avec les bonus
			tutoPanel.setText(myLanguage.getText("tuto_step06"));
			break;
		case 10:
			tutoPanel.setText(myLanguage.getText("tuto_step07"));
			_mainScript.tutoHand.SetActive(false);
			
			// endTuto is reached by SendMessage after 4 s of Time.time.
			gameObject.AddComponent<TimerCallback>().initTimer(4f,gameObject,"endTuto");
			
			break;
		}
	}
	public void nextObjective()
	{
		// The panel gets the objective before it is incremented, so the first call marks 1.
		tutoPanel.setStep(objective);
		
		objective++;
		
		_mainScript.mySounds.pickUpGold();
		
		tutoPanel.validStep();
		
		
		nextStep();

		
	}
	
	public void endTuto()
	{	
		
		tutoPanel.display(false);
		_mainScript.isTuto=false;
		
		
		// Marks the tutorial as done in the user data; saveInPlayerPrefs stores this flag.
		_mainScript.myUserInfos.tuto=1;
		
		_mainScript.mySessionStats.reinitSession();
		
		//Missions
		_mainScript.myMissions.activeMissions(true);
		 
		_mainScript.myLifeBar.active();
		
		_mainScript.myBonusBox.displayBeginBox();
		
	}
	#endregion
}
