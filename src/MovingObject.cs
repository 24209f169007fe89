/*
 * Each physics step moves the object 0.1 right and sets Y from the curve, sampled at its x offset
 * from the camera's left reference divided by 100.
 */
using UnityEngine;

public class MovingObject : MonoBehaviour {
	public CustomBezier spline;
	public Camera cam;

	void Start () {
	}
	
	void FixedUpdate () {
		float newX = (transform.position.x-(cam.transform.position.x-cam.orthographicSize/2.0f))/100;
		float newY = spline.getPt(newX).y;
		transform.position = new Vector3(transform.position.x+0.1f,newY,0);
	}
}
