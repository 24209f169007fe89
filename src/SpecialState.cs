/*
 * Tracks which timed bonus is active and applies it. setSpecialState ends a different running
 * bonus, restarts a 20-second TimerCallback on this object and triggers the new bonus's effect;
 * the timer then calls endSpecialBonus by SendMessage, which hides the icon and returns to NORMAL.
 */
using UnityEngine;

public class SpecialState : MonoBehaviour
{
	#region attributs
	public static string NORMAL = "normal";
	public static string MAGNET = "magnet";
	public static string WOLF = "wolf";
	public static string GHOST = "ghost";
	public static string MULTIPLY = "multiply";
	public static string SHIELD = "shields";
	public static string BRIDGE = "bridge";

	public string currentState;
	public TimerCallback timer;

	private RandomLandscape mainScript;

	private float bonusDuration=20;
	#endregion

	#region initialization
	// Use this for initialization
	void Start ()
	{
		currentState=NORMAL;
		mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();
	}
	#endregion

	#region setter getter 	
	public void setSpecialState(string state)
	{	
		if(currentState!= NORMAL && currentState != state)
		{
			endSpecialBonus(currentState);
		}

		// A TimerCallback removes itself after firing, and Unity compares a destroyed component
		// equal to null, so a fresh one is added then.
		if(timer==null)
		{	
			timer=gameObject.AddComponent<TimerCallback>();
		}

		// Calling again with the same state just restarts the 20 seconds.
		timer.initTimer(bonusDuration,gameObject,"endSpecialBonus");

		if(state == WOLF)
		{	
			mainScript.scriptCart.doSuperFly(1.2f);
			
		}
		if(state == SHIELD)
		{	
			mainScript.scriptCart.displayShield();
		}

		if(state == MULTIPLY)
		{	

		}

		if(state == BRIDGE)
		{	
			mainScript.scriptCart.setBridge(true);
		}

		// The bomb bonus gets no icon.
		if(state!=MegaBonus.BONUS_BOMB)
		{
			mainScript.myLifeBar.setIconBonus(state);
		}

		currentState=state;
	}
	#endregion

	#region function

	/// <summary>
	/// param receives the timer's empty string and is not read.
	/// </summary>
	public void endSpecialBonus(string param)
	{	
		print ("//////////Fin du special"+currentState);
		if(currentState == BRIDGE)
		{	
			mainScript.flagBridge=2;
		}
		mainScript.myLifeBar.iconBonus.SetActive(false);
		currentState=NORMAL;
	}
	#endregion
}
