/*
 * Spins two blue wheel sprites and spreads them apart when the landscape's middle point dips below
 * zero. Start caches the RandomLandscape script and the wheels' rest positions. It also attaches a
 * paused sprite on frame WHEEL to each wheel. Update reads middlePoint every frame and offsets the
 * wheels from their rest positions.
 */
using UnityEngine;

public class WheelsTrap : MonoBehaviour {

	public GameObject wheelUp;
	public GameObject wheelDown;
	public PackedSprite sprite;

	Vector3 initUp;
	Vector3 initDown;
	PackedSprite instanceSprite1;
	PackedSprite instanceSprite2;

	public RandomLandscape mainScript;

	// Use this for initialization
	void Start () {
		mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape> (); 
		// Rest positions are read before anything moves the wheels, and they are the baseline for
		// Update's offsets.
		initUp = wheelUp.transform.localPosition;
		initDown = wheelDown.transform.localPosition;
		PackedSprite instanceSprite1 = Instantiate (sprite, Vector3.zero, Quaternion.identity) as PackedSprite;
		instanceSprite1.transform.parent = wheelUp.transform;
		instanceSprite1.transform.localPosition = Vector3.zero;
		instanceSprite1.SetColor(GameInfos.TRAP_BLUE);
		instanceSprite1.PauseAnim ();
		instanceSprite1.SetFrame("WHEEL");
		
		PackedSprite instanceSprite2 = Instantiate (sprite, Vector3.zero, Quaternion.identity) as PackedSprite;
		instanceSprite2.transform.parent = wheelDown.transform;
		instanceSprite2.transform.localPosition = Vector3.zero;
		instanceSprite2.SetColor(GameInfos.TRAP_BLUE);
		instanceSprite2.PauseAnim ();
		instanceSprite2.SetFrame("WHEEL");
	}

	void Update(){
		// With middlePoint.y at -10, the upper wheel rises 15 and the lower wheel drops 10 from
		// rest. At zero or above, both wheels return to rest.
		if (mainScript.middlePoint.y < 0) {
			wheelUp.transform.localPosition = new Vector3(initUp.x, initUp.y - mainScript.middlePoint.y*1.5f, initUp.z);
			wheelDown.transform.localPosition = new Vector3(initDown.x, initDown.y + mainScript.middlePoint.y, initDown.z);
				} else {
						wheelUp.transform.localPosition = new Vector3(initUp.x, initUp.y, initUp.z);
						wheelDown.transform.localPosition = new Vector3(initDown.x, initDown.y, initDown.z);
				}
		// Each wheel turns 8 degrees about z per frame, so the spin speed depends on the frame
		// rate.
		wheelUp.transform.Rotate(Vector3.forward*8);
		wheelDown.transform.Rotate(Vector3.forward*8);

	}
}
