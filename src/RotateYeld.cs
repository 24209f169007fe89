using UnityEngine;
using System.Collections;

public class RotateYeld : MonoBehaviour
{	
	
	#region initialization
	// Use this for initialization
	void Start () 
	{
		StartCoroutine("CheckIfAlive");
	}
	
	#endregion	
	
	#region gameLoop
	/// <summary>
	/// Turns 4 degrees every 0.1 s, 40 degrees per second, from Start on.
	/// </summary>
	IEnumerator CheckIfAlive () 
	{
		while(true) {
			
		yield return new WaitForSeconds(.1f);
			transform.Rotate(Vector3.forward*4);
		}
	}
	#endregion	
}
