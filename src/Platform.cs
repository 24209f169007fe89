/*
 * Keeps a platform's colours, height, band and appear/disappear timing. initColors must run first:
 * it stores the colours, pauses the sprite and records the local start position that setNormal
 * restores. setParam stores the height and band, resets the platform, and hides it when it is
 * linked to a button. apparition and disparition reset the timing fields and set the sprite alpha.
 * getPositionTween is an easing helper.
 */
using UnityEngine;

public class Platform : MonoBehaviour {
	public float _hauteur;
	public GameObject _bande;
	public Color color1;
	public Color color2;
	public Color selectCol;
	private bool animationDone = true;
	public float delayAppear = 1.5f;
	private float duration = 0.2f;
	public bool isButtonLink;
	private bool appear = false;
	public float transparencyVal;
	public float initTime;
	private float distance;

	public PackedSprite platformSprite;
	public GameObject platformGo;
	public Vector3 initPos;


	void Start () {

	}

	public void setNormal(){
		platformSprite.SetColor(new Color(platformSprite.color.r,platformSprite.color.g,platformSprite.color.b,1));
		platformGo.transform.localPosition = new Vector3(initPos.x,initPos.y,0);
	}

	public void disparition(){
		animationDone = false;
		appear = false;
		distance = -10;
		delayAppear = 0;
		duration = 0.2f;
		initTime = Time.time;
		platformSprite.SetColor(new Color(platformSprite.color.r,platformSprite.color.g,platformSprite.color.b,1));
	}

	/// <summary>
	/// Appearing starts transparent with a 1-second duration, the given delay and a distance of
	/// +10; disappearing starts opaque with 0.2 seconds, no delay and -10.
	/// </summary>
	public void apparition(float delay = 0){
		animationDone = false;
		appear = true;
		distance = 10;
		duration = 1;
		delayAppear = delay;
		initTime = Time.time;
		platformSprite.SetColor(new Color(platformSprite.color.r,platformSprite.color.g,platformSprite.color.b,0));
	}

	public void initColors(Color col1,Color col2){
		color1 = col1;
		color2 = col2;
		platformSprite.PlayAnim(3,0);
		platformSprite.PauseAnim();

		initPos = platformGo.transform.localPosition;
		selectCol = col1;
	}

	public void setParam(float hauteur,GameObject bande,float delaiApparition = 0,bool isInactive = false){
		isButtonLink = isInactive;
		_hauteur = hauteur;
		_bande = bande;

		setNormal();

		// Button-linked platforms start fully transparent after setNormal has made them opaque.
		if(isInactive){
			platformSprite.SetColor(new Color(platformSprite.color.r,platformSprite.color.g,platformSprite.color.b,0));
		}
	}

	/// <summary>
	/// t is divided by d. The out form returns b+c·t². The in form returns b+c·(4t³−9t²+6t), which
	/// goes from b at t=0 to b+c at t=1 and overshoots between them; for example, t=0.5 gives
	/// b+1.25c.
	/// </summary>
	private float getPositionTween(float t,float b,float c,float d,bool isIn){ // ease;
		t = t/d;
		float tSquared = t*t;
		float tCubed = t*t*t;
		if (isIn){
			return b+c*(4*tCubed+-9*tSquared+6*t);
		}
		else{
			return b+c*tSquared;
		}
	}
	
}
