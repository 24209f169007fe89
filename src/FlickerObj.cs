/*
 * From Awake, toggles _toFlick on and off every _flickTime seconds; the first toggle turns it on,
 * since displayFlag starts false. desactiveFlicker stops the loop by name and leaves the object in
 * its last state.
 */
using UnityEngine;
using System.Collections;

public class FlickerObj : MonoBehaviour
{	

	
	#region attribut
	bool displayFlag=false;
	
	public GameObject _toFlick;
	public float _flickTime;
	
	
	private float currentTime = 0;
	#endregion
	
	#region initialization
	//Startup one time only
	void Awake()
	{	
		initFlicker(_toFlick, _flickTime);
	}
	#endregion
	
	#region functions
	
	private void initFlicker(GameObject toFlick, float flickTime)
	{
		_flickTime = flickTime;
		_toFlick = toFlick;
		StartCoroutine("CheckIfAlive");
	}
	
	public void desactiveFlicker()
	{
		StopCoroutine("CheckIfAlive");
	}
		
	
	IEnumerator CheckIfAlive () 
	{
		while(true) {
			
		yield return new WaitForSeconds(_flickTime);
			displayFlag = ! displayFlag;
			
			_toFlick.SetActive(displayFlag);

		}
	}
	#endregion
}
