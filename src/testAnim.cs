using UnityEngine;

public class testAnim : MonoBehaviour {

	public Animator myAnim;
	int test=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		test++;
		print (test);
		// Equality fires only once; the counter keeps rising afterward.
		if (test == 200) {
			print ("jjjj");
			myAnim.Play ("AnimKid2test2");
		}
	
	}
}
