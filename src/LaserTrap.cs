/*
 * Builds and runs a laser trap between two mine sprites. initLaser finds RandomLandscape, creates
 * pink mine sprites under the up and down dummies and saves content1's starting rotation.
 * setPosition calls initLaser on first use, reactivates the parts, spaces the mines, stretches the
 * laser across the gap and sets either a fixed angle or a spin. FixedUpdate spins content1 while a
 * speed is set. killTrap disables the mines that were hit.
 */
using UnityEngine;

public class LaserTrap : MonoBehaviour {
	public GameObject dummyUp;
	public GameObject dummyDown;
	public PackedSprite sprite;
	private PackedSprite instanceSprite1;
	private PackedSprite instanceSprite2;
	public GameObject laser;
	public GameObject content1;
	public GameObject content2;
	RandomLandscape mainScript;
	float _ecart;
	float _speedRotation;
	public Animation anim;
	Quaternion initRotation;


	// Use this for initialization
	void Start(){

	}

	public void initLaser () {
		mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();
		instanceSprite1 = Instantiate(sprite,Vector3.zero,Quaternion.identity) as PackedSprite;
		instanceSprite1.transform.parent = dummyUp.transform;
		instanceSprite1.transform.localPosition = new Vector3(0,0,-200);

		instanceSprite1.PauseAnim();
		instanceSprite1.SetFrame("MINE",0);


		instanceSprite2 = Instantiate(sprite,Vector3.zero,Quaternion.identity) as PackedSprite;
		instanceSprite2.transform.parent = dummyDown.transform;
		instanceSprite2.transform.localPosition = new Vector3(0,0,-200);

		instanceSprite2.PauseAnim();
		instanceSprite2.SetFrame("MINE",0);

		instanceSprite1.SetColor(GameInfos.TRAP_PINK);
		instanceSprite2.SetColor(GameInfos.TRAP_PINK);

		// This rotation is saved so that each setPosition starts from the same angle instead of
		// adding to the previous one.
		initRotation = content1.transform.rotation;
	}

	public void setPosition(float ecart,float rotation,float speedRotation = 0){
		if(instanceSprite1 == null)
			initLaser();

		dummyUp.SetActive(true);
		dummyDown.SetActive(true);
		laser.SetActive(true);
		_ecart = ecart;

		// A non-zero speed stops the clip so the manual spin in FixedUpdate takes over; a speed of
		// zero plays the clip instead.
		if(speedRotation!=0){
			anim.Stop();
		}
		else{
			anim.Play();
		}
		_speedRotation = speedRotation;

		// The mines sit half the gap above and below the centre; for example, an ecart of 60 puts
		// them at +30 and -30, and the laser's Y scale of 60 spans them.
		dummyUp.transform.localPosition = new Vector3(0,ecart*0.5f,0);
		dummyDown.transform.localPosition = new Vector3(0,-ecart*0.5f,0);

		dummyDown.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		dummyUp.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		
		
		laser.transform.localScale = new Vector3(5,ecart,100);
		laser.transform.localPosition += new Vector3(0,0,0);

		content1.transform.rotation = initRotation;
		content1.transform.Rotate(Vector3.forward*rotation);
	}

	void FixedUpdate(){
		// The spin is applied on every physics step, so the speed is in degrees about z per
		// FixedUpdate.
		if(_speedRotation!=0){
			if(content1!=null){
				content1.transform.Rotate(Vector3.forward*_speedRotation);
			}
		}
	}

	/// <summary>
	/// LaserBall1 removes the up mine and LaserBall2 the down one, each leaving effect 1 from the
	/// library. That step reads mainScript, so setPosition must have run first. The laser is
	/// disabled for any name, including one that matches nothing.
	/// </summary>
	public void killTrap(string hitName){
		if(hitName == "LaserBall1"){
			Instantiate(mainScript.scriptLibrary.tabEffects[1], dummyUp.transform.position, Quaternion.identity);
			dummyUp.SetActive(false);
		}
		else if(hitName == "LaserBall2"){
			Instantiate(mainScript.scriptLibrary.tabEffects[1], dummyDown.transform.position, Quaternion.identity);
			dummyDown.SetActive(false);
		}
		else if(hitName == "desactiveAll"){
			if(dummyDown)
			{
				dummyDown.SetActive(false);
			}
			if(dummyUp)
			{
				dummyUp.SetActive(false);
			}
		}

		if(laser!=null){
			laser.SetActive(false);
		}
	}
}
