/*
 * Positions a tutorial laser gate: two end pieces ecart apart with a laser stretched between them,
 * rotated as a group. Traps calls setPosition after placing each pooled instance. killTrap
 * switches only the laser off, and it stays off until the next setPosition.
 */
using UnityEngine;

public class TutoDoorTrap : MonoBehaviour {
	public GameObject dummyUp;
	public GameObject dummyDown;
	public PackedSprite sprite;

	PackedSprite instanceSprite1;
	PackedSprite instanceSprite2;
	public GameObject laser;
	public GameObject content1;
	public GameObject content2;
	RandomLandscape mainScript;

	float _ecart;
	float _speedRotation;
	Quaternion initRotation;

	void Start () {
	}


	public void initLaser() {
		mainScript = GameObject.Find ("RandomLandscape").GetComponent<RandomLandscape> (); 
		initRotation = content1.transform.rotation;
	}

	public void setPosition(float ecart,float rotation,float decalage=0){
		// This adds to the current position, so it relies on the caller resetting the position
		// first. decalage shifts x, and z moves by -50.
		transform.position += new Vector3 (decalage,0,-50);

		if (mainScript == null) {
						initLaser ();
		}
		dummyUp.SetActive (true);
		dummyDown.SetActive (true);
		laser.SetActive (true);

		_ecart = ecart;
		// With ecart 100 the ends sit at +50 and -50 and the laser's y scale is 100, so it spans
		// the gap.
		dummyUp.transform.localPosition = new Vector3(0,ecart*0.5f, 0);
	    dummyDown.transform.localPosition = new Vector3(0,-ecart*0.5f, 0);
		
		dummyDown.transform.localScale = new Vector3 (0.6f, 0.6f, 0.5f);
		dummyUp.transform.localScale = new Vector3 (0.6f, 0.6f, 0.5f);

		laser.transform.localScale = new Vector3 (5, ecart, 100);
		laser.transform.localPosition += new Vector3 (0,0,0);

        // Restoring the cached rotation first keeps repeated calls from stacking their rotations.
        content1.transform.rotation = initRotation;
        content1.transform.Rotate(Vector3.forward * rotation);
    }
	public void killTrap(string hitName)
	{
		laser.SetActive (false);
	}
}
