using UnityEngine;

/// <summary>
/// Restarts by reloading the main scene.
/// </summary>
public class reloadClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnClick() {
        // The game is paused before the scene reloads.
        PauseGame.Pause();
        Application.LoadLevel("MainScene");
    }
	
}
