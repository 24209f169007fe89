/*
 * Picks the orthographic size by width/height: below 1.4 (1024x768 gives 1.33) the iPad size,
 * below 1.6 (960x640 gives 1.5) the iPhone 4 size, otherwise the scene's value.
 */
using UnityEngine;

public class GameRatio : MonoBehaviour
{	
	public float ipadOrthographiqueSize;
	public float iphone4OrthographiqueSize;
	
	#region init
	public GameRatio(){}
	
	// Use this for initialization
	void Start () 
	{	
		//Tailles camera
		float screenRatio=Screen.width*1.0f/Screen.height*1.0f;

		if(screenRatio<1.4f)
		{	
			camera.orthographicSize=ipadOrthographiqueSize;
			
		}else if(screenRatio<1.6f)
		{	
			camera.orthographicSize=iphone4OrthographiqueSize;
			
		}
	}
	#endregion
}
