using UnityEngine;

public class TestTween : MonoBehaviour {


	private CustomElasticTween myTween;
	private float time, initPos, endPose;
	private float duree = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Moves only along y to the tween value. x is kept and z is forced to 0.
	/// </summary>
	void CustomTweenUpdate(float val)
	{
		transform.position = new Vector3(transform.position.x, val, 0);
	}

	void CustomTweenComplete(float val)
	{

		print("OnTween" + val);
		transform.position = new Vector3(transform.position.x, val, 0);
	}
}
