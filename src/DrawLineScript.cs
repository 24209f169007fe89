using UnityEngine;

public class DrawLineScript : MonoBehaviour
{	

	public LineRenderer myLine;
	public GameObject origine;
	public GameObject target;

	private float counter;
	private float dist;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Uses local positions, so both ends need the same parent space as the line; index 0 is
		// target.
		myLine.SetPosition(1, origine.transform.localPosition);
		myLine.SetPosition(0, target.transform.localPosition);
	}
}
