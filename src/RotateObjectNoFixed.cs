/*
 * Spins its object about z by speedRotation degrees every rendered frame, so the speed in degrees
 * per second depends on frame rate.
 */
using UnityEngine;

public class RotateObjectNoFixed : MonoBehaviour
{	
	public float speedRotation;
	
	
	#region initialization
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void setRotation(float rotation)
	{	
		speedRotation=rotation;
	}
	#endregion
	
	#region gameLoop
	void Update ()
	{	

		transform.Rotate(Vector3.forward*speedRotation);
	}
	#endregion
}
