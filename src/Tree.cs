/*
 * Keeps a random few of a tree's branches and destroys the rest at start.
 */
using UnityEngine;

public class Tree : MonoBehaviour {

	public GameObject[] branchsTab;

	// Use this for initialization
	void Start () {

		int cpt = 0;
		int nb = 0;
		// Each branch is kept with a chance of 1 in 4. After four branches are kept the loop
		// stops, and any later branches stay.
		while(cpt<=3 && nb<branchsTab.Length)
		{
			if(setProbability(3))
			{
				cpt++;
			}
			else
			{
				Destroy(branchsTab[nb]);
			}
			nb++;
		}
	}


	/// <summary>
	/// Random.Range on ints excludes the upper bound, so rand runs from 0 to val and only rand ==
	/// val passes: a chance of 1 in val+1.
	/// </summary>
	bool setProbability(int val){
		
		bool isSelected = false;
		int rand = Random.Range (0,val+1);
		if(rand > val-1)
		{
			isSelected = true;
		}
		return isSelected;
	}
}
