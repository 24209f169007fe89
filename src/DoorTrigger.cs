/*
 * Holds the references for a door trigger and checks each entering collider for the name
 * CapsuleTrigger.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour {
	public GameObject solid;
	private CartControl scriptCart;
	public GameObject effect;
	public string checkEvent;

	void Start () {
	}

	void OnTriggerEnter(Collider other){
		if(other.name=="CapsuleTrigger"){
		}
	}
}
