/*
 * Makes an object bob on the landscape curve as the cart passes, and can slide it left. setCurve
 * must be called first: it stores the landscape, its curve, the starting local Y and the speed
 * settings. Each FixedUpdate offsets Y from the curve while the cart is within 100 units
 * horizontally, then steps left by the speed until the distance limit is reached.
 */
using UnityEngine;

public class FollowingObject : MonoBehaviour {
	private RandomLandscape _mainScript;
	private CustomBezier myCurve;
	private float initPosY;
	private float _posBande;
	private float _vitesse = 0.0f;
	private float _distanceMax = 0.0f;
	private float _distance = 0.0f;

	void Start () {

	}

	public void setCurve(RandomLandscape mainScript,float vitesse = 0.0f,float distanceMax = 0.0f,float posBande = 0.0f){
		_mainScript = mainScript;
		myCurve = mainScript.myCurve;
		initPosY = transform.localPosition.y;
		_posBande = posBande;
		_vitesse = vitesse;
		// The limit is given in band widths, and 0 means the object slides without limit.
		_distanceMax = distanceMax * _mainScript.bandeWidth;
		_distance = 0.0f;
	}

	void FixedUpdate () {

		float distance = 100;
		float distanceCart = transform.position.x-_mainScript.cart.transform.position.x;
		if(distanceCart<0)
			distanceCart = -distanceCart;
		float gapRatio = 0;
		if(distanceCart<distance){
			// For example, a cart 25 units away gives gapRatio 0.25 and a curve sample at
			// (1-0.25)/2 = 0.375. Directly above the cart the sample is 0.5, and at 100 units it
			// reaches 0.
			gapRatio = distanceCart/distance;
			transform.localPosition = new Vector3(transform.localPosition.x,myCurve.getPt((1-gapRatio)/2.0f).y+initPosY,0);
		}
		else{
			transform.localPosition = new Vector3(transform.localPosition.x,initPosY,0);
		}


		if( _distance<_distanceMax || _distanceMax == 0.0f){
			transform.localPosition -= new Vector3(_vitesse,0,0);
			_distance += _vitesse;
		}
	}
}
