/*
 * Turns its GameObject off once the main camera's x is more than 400 units past it, e.g. object at
 * 100, camera beyond 500.
 */
using UnityEngine;

public class DesactiveOutCamera : MonoBehaviour
{	
	private Camera cam;
	
	#region init
	public DesactiveOutCamera(){}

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
			gameObject.SetActive(false);
		}
	}
	#endregion
}
