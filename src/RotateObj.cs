/*
 * Spins its object about z by speedRotation degrees per FixedUpdate, so the rate follows the
 * physics step, not the frame rate.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour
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
	void FixedUpdate ()
	{	
		transform.Rotate(Vector3.forward*speedRotation);
	}

	#endregion
}
