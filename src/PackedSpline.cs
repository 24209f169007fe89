/*
 * On start, keeps one randomly chosen entry of tabSplines and destroys the rest, then with even
 * odds either flips the object upside down at y 80 or places it upright at y 10.
 */
using UnityEngine;

public class PackedSpline : MonoBehaviour 
{
	public GameObject[] tabSplines;
	// Use this for initialization
	void Start () 
	{
		SelectObject(Random.Range(0,tabSplines.Length));
		RandomPos();
	}
	
	private void SelectObject(int pos)
	{
		for(int i=0;i<tabSplines.Length;i++)
		{
			if(i!=pos)
			{
				Destroy(tabSplines[i]);
			}
			
		}
		
	}
	
	private void RandomPos()
	{
		int random=Random.Range(0,2);
		
		if(random==0)
		{	
			transform.localScale=new Vector3(1,-1,1);
			transform.position=new Vector3(0,80,0);
		}else
		{	
			transform.position=new Vector3(0,10,0);
		}
	}
}
