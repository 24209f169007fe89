using UnityEngine;

public class TestLookUp : MonoBehaviour {

	public GameObject dummyUp;
	public GameObject dummyDown;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns dummyUp's forward axis to point away from dummyDown, with world up as the up hint.
		Vector3 targetDir = dummyUp.transform.position - dummyDown.transform.position;
		Quaternion targetRota = Quaternion.LookRotation(targetDir, new Vector3(0,1,0));
		dummyUp.transform.rotation = targetRota;
	}
}
