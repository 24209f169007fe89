/*
 * Slides this object along local x between slots that are 30 units apart. setHandTo picks a slot
 * and starts the particles, and Update moves the object 0.5 units per frame until it passes the
 * target.
 */
using UnityEngine;

public class SmokeEnd : MonoBehaviour {
	public GameObject hand;
	public ParticleSystem Effects;
	public int posHand;
	public bool moveHand;
	public float targetX;
	public bool back;

	// Use this for initialization
	void Start () {
		posHand = -4;
		transform.localPosition = new Vector3 (30 * posHand, 0, 0);
		Effects.Stop (true);
	}
	
	// Update is called once per frame
	void Update () {
		if(moveHand)
		{
			if(back)
			{
				if(transform.localPosition.x >= targetX)
				{
					transform.localPosition -= new Vector3(0.5f,0,0);
				}
				else
				{
					moveHand=false;
				}
			}
			else
			{
				if(transform.localPosition.x <= targetX)
				{
					transform.localPosition += new Vector3(0.5f,0,0);
				}
				else
				{
					moveHand=false;
				}
			}
		}
	}
	/// <summary>
	/// The slot is negated, so setHandTo(2) targets x -60. From the start slot -4 (x -120), -4 &lt;
	/// -2 sets back to false, and the object moves right until x exceeds -60.
	/// </summary>
	public void setHandTo(int pos)
	{
		if (Effects.isStopped)
						Effects.Play (true);

		pos = -pos;

		if(posHand!=pos)
		{
			if(posHand<pos){
				back = false;
			}
			else{
				back = true;
			}
		}
		posHand = pos;
		targetX = pos * 30;
		moveHand = true;
	}
}
