/*
 * Moves its object speed units right each frame and, when the camera gets more than 200 units
 * ahead of it, jumps it to 200 units ahead of the camera.
 */
using UnityEngine;

public class FollowCam : MonoBehaviour
{	
	private Camera cam;
	private float speed;
	
	#region init
	public FollowCam(){}

	// Use this for initialization
	void Start () 
	{	
		cam = Camera.main;
		
		 // Integer Random.Range excludes its maximum, so speed is always 3.
		 speed =Random.Range(3,4);
	}
	#endregion
	
	#region gamefunction
	void Update () 
	{	
		transform.position = new Vector3(transform.position.x+speed,transform.position.y,transform.position.z);
		
		if(cam.transform.position.x > transform.position.x+200)
		{	
			transform.position = new Vector3(cam.transform.position.x+200,transform.position.y,transform.position.z);
		}
	}
	#endregion
}
