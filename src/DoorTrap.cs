/*
 * Creates a door sprite under a dummy transform and keeps the door object in line with a landscape
 * point. Awake finds the RandomLandscape object, instantiates the sprite at 1.15 scale, paused on
 * DOOR frame 0, and applies any colour that was stored earlier. setColor writes straight to the
 * sprite once it exists. Update repositions the door each frame.
 */
using UnityEngine;

public class DoorTrap : MonoBehaviour {
	public RandomLandscape mainScript;
	public GameObject doorObj;
	public PackedSprite sprite;
	public GameObject dummy;
	public PackedSprite instanceSprite;
	public float targetPosition;
	private float closePos;
	public ParticleSystem effet1;
	public ParticleSystem effet2;
	public ParticleSystem effet3;
	private Color _col;

	void Awake () {
		mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();


		instanceSprite = Instantiate(sprite,Vector3.zero,Quaternion.identity) as PackedSprite;
		instanceSprite.transform.parent = dummy.transform;
		instanceSprite.transform.localPosition = Vector3.zero;
		instanceSprite.transform.localScale = new Vector3(1.15f,1.15f,1.15f);

		instanceSprite.PauseAnim();
		instanceSprite.SetFrame("DOOR",0);

		// Applies the colour that setColor stored if it ran before this sprite existed.
		instanceSprite.SetColor(_col);

	}

	public void setColor(Color col){
		if (instanceSprite != null) {
			instanceSprite.SetColor (col);
		} else {
			_col = col;
		}
	}


	public void desactive(){
	}

	// Update is called once per frame
	void Update () {
		// While the landscape middle point is below 2, the door's world Y mirrors it as its
		// negative and x and z are kept; otherwise the door snaps back to its local origin.
		if(mainScript.middlePoint.y<2.0f){
			doorObj.transform.position = new Vector3(doorObj.transform.position.x,-mainScript.middlePoint.y,doorObj.transform.position.z);
		}
		else{
			doorObj.transform.localPosition = new Vector3(0,0,0);
		}
	}

}
