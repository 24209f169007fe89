/*
 * Passes trigger entries on this object's collider to another GameObject chosen by setCallBack, by
 * sending it "callBackTriggerEnter" with the entering object.
 */
using UnityEngine;

public class CallBackTrigger : MonoBehaviour
{
	private GameObject _callback;
	
	#region init
	public CallBackTrigger(){}
	
	// Use this for initialization
	void Start () 
	{	

	}
	#endregion
	
	#region gamefunction
	public void setCallBack(GameObject callback)
	{
		_callback=callback;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		
	}

	void OnTriggerEnter(Collider other)
	{	
		if(other)
		{
			// setCallBack must have run first; DontRequireReceiver keeps this silent when the
			// target has no such method.
			_callback.SendMessage("callBackTriggerEnter",other.gameObject,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnTriggerExit(Collider other)
	{	

	}
	#endregion
	
}
