using UnityEngine;

public class Test2D : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only the 2D trigger callback takes Collider2D; the others below take 3D colliders.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		Debug.Log("Something has entered this zone.");
	}
	void OnTriggerExit(Collider other)
	{
		Debug.Log("Something has entered this zone.");
	}
	void OnTriggerStay(Collider other)
	{
		Debug.Log("Something has entered this zone.");
	}
	void OnCollisionEnter(Collision collision)
	{
		Debug.Log("something has hit me");
	}
}
