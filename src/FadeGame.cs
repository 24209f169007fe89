using UnityEngine;

public class FadeGame : MonoBehaviour
{	
	public static TweenAlpha tweenFade;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	/// <summary>
	/// Tweens from the current alpha to fadeVal; tweenFade must be assigned before the first call.
	/// </summary>
	public static void Fade(float fadeVal)
	{	
		tweenFade.from = tweenFade.alpha;
		tweenFade.to = fadeVal;
		tweenFade.Play(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
