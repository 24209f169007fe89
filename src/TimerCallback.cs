/*
 * Calls a named method on a GameObject by SendMessage once a delay has passed, then removes only
 * this component. initTimer sets it up; the delay is counted in Time.time seconds, or in frames
 * when ignoreTime is set.
 */
using UnityEngine;

public class TimerCallback : MonoBehaviour
{
	private GameObject _parentGO;
	private string _callBackFuncion;
	
	private float _initTime;
	private float _duration;
	
	private bool _ignoreTime;
	
	private float _frameDuration;
	private float _currentFrame;
	
	#region initialization
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void initTimer(float duration, GameObject parentGO, string callBackFuncion, bool ignoreTime = false)
	{	
		_parentGO=parentGO;
		_callBackFuncion=callBackFuncion;
		
		_initTime=Time.time;
		
		_duration=duration;
		
		_ignoreTime=ignoreTime;
		
		//Calcul du nb de frame à attendre si on ignore le temps
		if(_ignoreTime)
		{	
			// Frame count from the target rate, e.g. 2 s at 60 fps gives 120 frames, firing on the
			// 121st Update.
			_frameDuration=duration*Application.targetFrameRate;
		}
	}
	#endregion
	
	#region  gameLoop
	void Update () 
	{	
		if(!_ignoreTime)
		{
			// Time.time is scaled, so this waits longer, or stops, while timeScale is low or 0;
			// the frame count does not.
			if(Time.time-_initTime>_duration)
			{
				_parentGO.SendMessage(_callBackFuncion,string.Empty,SendMessageOptions.DontRequireReceiver);
				Destroy(this);
			}
		}else
		{	
			_currentFrame++;
			
			if(_currentFrame>_frameDuration)
			{	
				_parentGO.SendMessage(_callBackFuncion,string.Empty,SendMessageOptions.DontRequireReceiver);
				Destroy(this);
			}
		}
	}
	#endregion
}
