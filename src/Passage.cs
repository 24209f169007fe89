/*
 * Holds a reference to a passage's trigger object.
 */
using UnityEngine;

public class Passage : MonoBehaviour {
	public GameObject trigger;

	void Start () {
	}
}
