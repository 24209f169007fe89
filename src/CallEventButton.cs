/*
 * Forwards a click as buttonName to callFunction on eventReceiver, and does nothing when either is
 * unset.
 */
using UnityEngine;

public class CallEventButton : MonoBehaviour {


	public GameObject eventReceiver;
	public string callFunction;

	public string buttonName;
	// Use this for initialization
	void Start () {
	
	}

	void OnClick() {
		if(eventReceiver != null && !string.IsNullOrEmpty(callFunction)){
			eventReceiver.SendMessage(callFunction, buttonName,SendMessageOptions.DontRequireReceiver);
		}
		
	}
}
