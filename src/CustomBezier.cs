/*
 * Keeps four cubic Bezier control points in step with four scene objects and samples the curve as
 * an out-and-back path. Update copies the objects' positions into p1 to p4 each frame, so moving
 * point4 with setPointY reshapes the curve from the next frame on.
 */
using UnityEngine;

public class CustomBezier : MonoBehaviour 
{
	#region attributs
	public GameObject point1;
	public GameObject point2;
	public GameObject point3;
	public GameObject point4;
	
	public Vector3 p1;
	public Vector3 p2;
	public Vector3 p3;
	public Vector3 p4;
	#endregion
	
	#region initialization
	// Use this for initialization
	void Start () 
	{
		p1=point1.transform.position;
		p2=point2.transform.position;
		p3=point3.transform.position;
		p4=point4.transform.position;
		drawCubic(p1,p2,p3,p4);
	}
	#endregion
	
	#region setter getter
	public void setPointY(float y)
	{
		// Only y changes; p4 picks it up on the next Update.
		point4.transform.position=new Vector3(point4.transform.position.x,y,point4.transform.position.z);
	}
	
	public Vector3 getPositionY()
	{	
		//le vector et mon y c'est le x
		return point4.transform.position;
	}
	#endregion
	
	public Vector3 getPt(float perc)
	{	
		//Retourne les point d'une courbe en fonction du pourcentage de parcours
		//bersier http://devmag.org.za/2011/04/05/bzier-curves-a-tutorial/
		float t;
		
		// perc 0 to 0.5 runs t from 0 up to 1, and perc 0.5 to 1 runs it back down to 0, e.g. perc
		// 0.75 gives t 0.5, the same point as perc 0.25 before mirroring.
		if(perc <= .5f)
		{	
						
			t = perc * 2;
		}else
		{	
	
			t = (1-perc) *2;
		}	

		float u = 1 - t; 
		float tt = t*t;
		float uu = u*u;
		float uuu = uu * u;
		float ttt = tt * t;
		float x =uuu * p1.x;
		x += 3*uu*t*p2.x;
		x += 3*u*tt*p3.x;
		x += ttt*p4.x;
		
		
		float y =uuu * p1.y;
		y += 3*uu*t*p2.y;
		y += 3*u*tt*p3.y;
		y += ttt*p4.y;
		
		// Mirrors x about p4.x (2*p4.x - x), so the way back lies on the far side of p4; at perc
		// 0.5 both equal p4.x. z is always 0.
		float x1 = x + 2*(p4.x - x); 
		float y1 = 0;
		
		Vector3 returnVector;
		
		// sens 1
		if(perc <= .5f){	
			returnVector=new Vector3(x,y,y1);
		}else
		{
			returnVector=new Vector3(x1,y,y1);
		}
		
		return returnVector;
	}
	
	private void drawCubic(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4)
	{
		for (float f=1; f>0; f-= 0.01f) 
			{
				float t = f;
				float u = 1 - t; 
				float tt = t*t;
				float uu = u*u;
				float uuu = uu * u;
				float ttt = tt * t;
				float x = uuu * p1.x; // reset 
				x += 3*uu*t*p2.x;
				x += 3*u*tt*p3.x;
				x += ttt*p4.x;
				
				float y = uuu * p1.y; // reset
				y += 3*uu*t*p2.y;
				y += 3*u*tt*p3.y;
				y += ttt*p4.y;

				float x1 = x + 2*(p4.x - x); 
				float y1 = 0;
				
			}
	}
	
	
	void Update () 
        {
			
			//refresh point position
			p1=point1.transform.position;
			p2=point2.transform.position;
			p3=point3.transform.position;
			p4=point4.transform.position;

        }
}
