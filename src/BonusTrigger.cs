/*
 * A collision trigger inside a bonus. It collects its parent BonusItem when touched by the cart's
 * or a bomb's trigger, and it must be a direct child of that item.
 */
using UnityEngine;

public class BonusTrigger : MonoBehaviour {
	public GameObject effect;
	public GameObject effect2;
	private BonusItem parentItem;
	
	void Start () {
		parentItem = this.transform.parent.gameObject.GetComponent<BonusItem>();
	}
	

	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.name == "CapsuleTrigger" || other.name == "BombTrigger") {
			parentItem.getBonus();	
		}
	} 
}
