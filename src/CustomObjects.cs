using UnityEngine;

public class CustomObjects : MonoBehaviour {

	public CustomCart[] tabCarts;
	
	// Use this for initialization
	void Start () {
		initCarts();
	}
	
	/// <summary>
	/// Leaves tabCarts as it is, with whatever serialized data it holds.
	/// </summary>
	void initCarts () {

	}
}
