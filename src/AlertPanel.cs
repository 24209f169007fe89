/*
 * Shows a sliding notice with the given text, slides it back once timeToshow seconds (3) have
 * passed, and deactivates the object when the hide tween ends.
 */
using UnityEngine;

public class AlertPanel : MonoBehaviour {

    public TweenPosition tweenPos;
    public UILabel missionLabel;

    bool isShow;
    float timeCont,timeToshow = 3;
	// Use this for initialization
	void Start () {
        gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

        // Example: shown at Time.time 10, the hide tween starts on the first frame after Time.time
        // passes 13.
        if (isShow && Time.time - timeToshow > timeCont)
        {
            isShow = false;
            tweenPos.Play(false);
        }

	}

    /// <summary>
    /// Deactivates only when isShow is already false, so the end of the show tween leaves the panel
    /// up.
    /// </summary>
    void tweenFinished()
    {
        if (!isShow)
        {
            gameObject.SetActive(false);
        }
    }

    public void displayPanel(string description)
    {
        gameObject.SetActive(true);
         missionLabel.text = description;
         print(description); 
         tweenPos.Play(true);
         timeCont = Time.time;
        isShow = true;
    }
}
