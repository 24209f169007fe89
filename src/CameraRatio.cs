/*
 * On start, sets the orthographic size to ipadOrthographiqueSize when width/height is below 1.4
 * (1024x768 gives 1.33); wider screens keep the scene's size.
 */
using UnityEngine;

public class CameraRatio : MonoBehaviour
{
	public float ipadOrthographiqueSize;
	
	#region init
	public CameraRatio(){}
	
	// Use this for initialization
	void Start () 
	{	
		//Tailles camera
		float screenRatio=Screen.width*1.0f/Screen.height*1.0f;

		if(screenRatio<1.4f)
		{	
			camera.orthographicSize=ipadOrthographiqueSize;
		}
	}
	#endregion
}
