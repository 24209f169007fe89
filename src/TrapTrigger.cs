/*
 * Reacts to trigger entry only by checking for a collider named CapsuleTrigger.
 */
using UnityEngine;

public class TrapTrigger : MonoBehaviour {

	public GameObject effect;

	void Start () {
	
	}

	void OnTriggerEnter(Collider other){

		if(other.name == "CapsuleTrigger")
		{
		}
	}

}
