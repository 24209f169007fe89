/*
 * Moves a pooled rocket left, and either drops it or blows it up. Traps calls relaunchRocket on
 * each reuse. The first call runs initRocket, which caches the main camera and attaches a paused
 * ROCKET sprite under dummy.
 */
using UnityEngine;

public class RocketLaunch : MonoBehaviour {

	Camera cam;
	public PackedSprite sprite;
	PackedSprite instanceSprite;
	public GameObject dummy;
	float initPosY;
	bool isFalling;
	float posY;
	public float speed;
	public GameObject explosionEffect;

	void Start () {
	}
	
	public void initRocket()
	{
		cam = Camera.main;
		initPosY = 0;

		instanceSprite = Instantiate (sprite, Vector3.zero, Quaternion.identity) as PackedSprite;
		instanceSprite.transform.parent = dummy.transform;
		instanceSprite.transform.localPosition = Vector3.zero;
		instanceSprite.PlayAnim("ROCKET");
		instanceSprite.PauseAnim();
	}
	/// <summary>
	/// Resets a reused instance. The null check means the first call also builds the sprite.
	/// </summary>
	public void relaunchRocket()
	{
		if (instanceSprite == null)
						initRocket ();
		instanceSprite.Hide (false);
		isFalling = false;
		posY = 0;
	}
	
	/// <summary>
	/// While falling, posY drops by 0.5 each step and is added to y, so the fall speeds up: -0.5,
	/// then -1, then -1.5. Movement happens only while the rocket's x is above the camera's x minus
	/// 400 and its y is above -100.
	/// </summary>
	void FixedUpdate () {

		if (isFalling) {
						posY -= 0.5f;
				}
		if (transform.position.x + 400 > cam.transform.position.x) {
			if(transform.position.y > -100)
				transform.position += new Vector3 (-speed, posY, 0);
		}
	}
	public void kill(bool explosion)
	{
		if(explosion)
		{
			// The effect is spawned at a z offset of -50 from the rocket.
			Instantiate(explosionEffect,transform.position+new Vector3(0,0,-50),Quaternion.identity);
			instanceSprite.Hide(true);
		}
		else{
			isFalling = true;
		}
	}

}
