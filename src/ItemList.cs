using UnityEngine;

/// <summary>
/// Start is empty, so this behaviour has no effect when attached.
/// </summary>
public class ItemList : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
