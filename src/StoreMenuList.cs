using UnityEngine;

/// <summary>
/// Empty component that only has a Start method.
/// </summary>
public class StoreMenuList : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

}
