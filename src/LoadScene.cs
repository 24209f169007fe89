/*
 * Stretches sp so its height equals the screen height in pixels while keeping its x/y ratio, and
 * loads "MainScene" after 180 frames, so the wait in seconds depends on frame rate.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour
{
	public Camera camera;
	private float time=0;
	
	public GameObject sp;
	private float ratio;
	// Use this for initialization
	void Start ()
	{
		ratio=sp.transform.localScale.x/sp.transform.localScale.y;
		
		float newHeight = Mathf.Round(Screen.height);
		
		sp.transform.localScale=new Vector3(newHeight*ratio,newHeight,1);
	}
	
	// Update is called once per frame
	void Update ()
	{
		ratio=sp.transform.localScale.x/sp.transform.localScale.y;
		float newHeight = Mathf.Round(Screen.height);
		sp.transform.localScale=new Vector3(newHeight*ratio,newHeight,1);
		
		
		time++;
		if(time>=180)
		{
			Application.LoadLevel("MainScene");
		}
	}
}
