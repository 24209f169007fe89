/*
 * Destroys its GameObject once the main camera's x passes the object's x by more than 400 units.
 */
using UnityEngine;

public class DestroyOutCamera : MonoBehaviour
{	
	private Camera cam;
	
	#region init
	public DestroyOutCamera(){}

	// Use this for initialization
	void Start () 
	{	
		cam = Camera.main;
	}
	#endregion
	
	#region gamefunction
	void Update () 
	{	
		if(cam.transform.position.x > transform.position.x+400)
		{	
			Destroy(gameObject);
		}
	}
	#endregion
}
