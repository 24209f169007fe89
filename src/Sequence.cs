using UnityEngine;

/// <summary>
/// Component with no behaviour of its own; its constructor and Start are empty.
/// </summary>
public class Sequence : MonoBehaviour
{
	
    public Sequence() {}

	// Use this for initialization
	void Start ()
	{
	
	}
}
