/*
 * Animates one float from a start to an end value over a duration and reports each frame's value
 * to a RandomLandscape. initParams sets that receiver and must come before launchTween; Update
 * then calls CustomTweenUpdate while time remains and CustomTweenComplete once with the exact end
 * value.
 */
using UnityEngine;

public class CustomElasticTween : MonoBehaviour
{
	
	#region attributs
	private float _initTime;
	private float _time;

	private float _initPos;
	private float _endPos;
	private float _distance;
	
	private float _duration; 
	
	private bool _isTween;
	
	private float _tweenVal;
	
	private RandomLandscape _parentScript;
	#endregion
	
	#region initialization
	// Use this for initialization
	void Start ()
	{
	
	}
	#endregion
	
	#region fucntion
	public void initParams(RandomLandscape parentScript)
	{
		_parentScript=parentScript;
	
	}
	#endregion
	
	#region tweenLoop

	public void launchTween(float b,float c, float d)
	{
		_initTime=Time.time;
		
		_initPos=b;
		_endPos=c;
		_distance=c-b;
		
		_duration=d;

		_time=0;

		_isTween=true;
	}
	
	public void stopTween()
	{
		_isTween=false;
	}

	/// <summary>
	/// Polynomial ease on normalized time t/d: at 0 it gives b, at 1 the coefficients sum to
	/// 56-175+200-100+20 = 1, giving b+c; between, it overshoots, e.g. about b+1.34c at a fifth of
	/// the duration.
	/// </summary>
	float getPosition(float t,float b, float c, float d)
	{
	  
        float ts = (t/=d)*t;
        float tc = ts*t;
        return b + c * (56 * tc * ts + -175 * ts * ts + 200 * tc + -100 * ts + 20 * t);
		
	}


	void Update () 
        {
			if(_isTween)
			{	

				// Elapsed time comes from Time.time, so the tween follows timeScale.
				_time = Time.time-_initTime;
				
				// evolution de la tween
				if(_time<_duration)
				{
					
					_tweenVal = getPosition(_time,_initPos,_distance,_duration);
					
					_parentScript.CustomTweenUpdate(_tweenVal);
				}else
				{	
					//Fin de la tween
					_isTween=false;
									
					_tweenVal = _endPos;
					
					_parentScript.CustomTweenComplete(_tweenVal);
				}
				
			}
			
        }
	#endregion
}
