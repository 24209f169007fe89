/*
 * Slides a monster along x by remaining life and can show or hide it. isActive starts true so that
 * Start's hide call passes its guard and really hides the monster. Update maps prctLife onto the
 * range from -100 to 33; for example, full life gives -100, half gives -33.5 and none gives 33.
 */
using UnityEngine;

public class MonsterEnd : MonoBehaviour {
	public GameObject Monster;
	private float ecart;
	public LifeBar lifebar;
	private float limitPrct = 0.15f;
	public bool isActive = true;
	private float max = 33;
	private float min = -100;

	// Use this for initialization
	void Start () {
		ecart = -min + max;

		hide();
	}

	public void display(){
		if(!isActive){
			Monster.gameObject.SetActive(true);
			isActive=true;
		}
	}

	public void hide(){
		if(isActive){
			Monster.gameObject.SetActive(false);
			isActive = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		float posX = min+ecart*(1-lifebar.prctLife);
		if(isActive){
			transform.localPosition = new Vector3(posX,0,0);
		}
	}
}
