using UnityEngine;

/// <summary>
/// Holds references for one mission row in the pause menu.
/// </summary>
public class MissionPauseDisplay : MonoBehaviour {

    public UILabel lbl_missionName;
    public GameObject cadenas;

	// Use this for initialization
	void Start () {
	
	}	
}
