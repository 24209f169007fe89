/*
 * Relays this collider's trigger enter and exit events to the CartControl two levels up, passing
 * the other GameObject so the cart can branch on its name.
 */
using UnityEngine;

public class CapsuleTrigger : MonoBehaviour {

 	private CartControl scriptCart;
	
	void Start () {
		scriptCart = (CartControl)transform.parent.parent.GetComponent(typeof(CartControl));
	}
	
	void OnCollisionEnter(Collision collision) {
	}
	
	void OnTriggerEnter(Collider other) {
		if (other) {
			scriptCart.callBackTrigger(other.gameObject);
		}
	}
	void OnTriggerExit(Collider other) {
		if (other) {
			scriptCart.callBackTriggerExit(other.gameObject);
		}
	}
}
