/*
 * Draws a cubic Bezier curve through the positions of four scene objects, sampled as green debug
 * lines, plus a copy mirrored across p4's x. Update re-reads the positions every frame, advances
 * pr by 0.01 and passes it to getPt.
 */
using UnityEngine;

public class TestBezier : MonoBehaviour {
	public GameObject point1;
	public GameObject point2;
	public GameObject point3;
	public GameObject point4;

	public Vector3 p1; 
	public Vector3 p2; 
	public Vector3 p3; 
	public Vector3 p4; 

	public float pr;

	void Start()
	{
		p1 = point1.transform.position;
		p2 = point2.transform.position;
		p3 = point3.transform.position;
		p4 = point4.transform.position;




		drawCubic(p1,p2,p3,p4);

	}


	void drawCubic(Vector3 p1 , Vector3 p2 ,Vector3 p3 ,Vector3 p4)
	{ 
		// Steps t from 1 down by 0.01 while it stays above 0, giving about 100 samples.
		for (float i = 1; i > 0; i -= 0.01f) 
		{ 
			float t = i; 
			float x = Mathf.Pow(1-t,3) * p1.x + 
				3 * t * Mathf.Pow(1-t,2) * p2.x + 
					3 * Mathf.Pow(t,2) *  (1-t) * p3.x + 
					Mathf.Pow(t,3) * p4.x;
			
			float y = Mathf.Pow(1-t,3) * p1.y + 
				3 * t * Mathf.Pow(1-t,2) * p2.y + 
					3 * Mathf.Pow(t,2) *  (1-t) * p3.y + 
					Mathf.Pow(t,3) * p4.y;

			float z = Mathf.Pow(1-t,3) * p1.z + 
				3 * t * Mathf.Pow(1-t,2) * p2.z + 
					3 * Mathf.Pow(t,2) *  (1-t) * p3.z + 
					Mathf.Pow(t,3) * p4.z;

			// Reflects x across p4.x: with p4.x = 5 and x = 3, x2 = 7.
			float x2 = x + 2*(p4.x-x);
			
			
			// Each marker is a one-unit line along +z that stays visible for 100 seconds.
			Debug.DrawLine(new Vector3(x,y,z), new Vector3(x,y,z) + Vector3.forward, Color.green, 100); 
			Debug.DrawLine(new Vector3(x2,y,z), new Vector3(x2,y,z) + Vector3.forward, Color.green, 100); 

		} 
	}

	Vector3 getPt(float perc)
	{

		float t;
		// Maps perc to a round trip along the curve: 0.25 gives 0.5, 0.5 gives 1, 0.75 gives 0.5,
		// and 1 gives 0.
		if(perc <= 0.5f)
		{
			t = perc * 2;
		}
		else
		{
			t = (-perc +1) * 2;
		}

		print(t);
		float x = Mathf.Pow(1-t,3) * p1.x + 
				3 * t * Mathf.Pow(1-t,2) * p2.x + 
					3 * Mathf.Pow(t,2) *  (1-t) * p3.x + 
					Mathf.Pow(t,3) * p4.x;
			
		float y = Mathf.Pow(1-t,3) * p1.y + 
			3 * t * Mathf.Pow(1-t,2) * p2.y + 
				3 * Mathf.Pow(t,2) *  (1-t) * p3.y + 
				Mathf.Pow(t,3) * p4.y;
		
		float z = Mathf.Pow(1-t,3) * p1.z + 
			3 * t * Mathf.Pow(1-t,2) * p2.z + 
				3 * Mathf.Pow(t,2) *  (1-t) * p3.z + 
				Mathf.Pow(t,3) * p4.z;

		return new Vector3(x,y,z);
		
	}
	void Update()
	{
		p1 = point1.transform.position;
		p2 = point2.transform.position;
		p3 = point3.transform.position;
		p4 = point4.transform.position;

		pr += 0.01f;

		getPt(pr);
	}

}
