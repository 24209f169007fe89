/*
 * Empty component whose Start method does nothing.
 */
using UnityEngine;

public class WallTrap : MonoBehaviour {

	void Start () {
	
	}
}
