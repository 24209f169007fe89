/*
 * Shows a message popup with a slide and a fade. While it is open, every collider under
 * panelToDesactive is disabled except those on objects named BtClosePopup. displayOff enables them
 * all again and plays the tweens back.
 */
using UnityEngine;

public class PopUpPanel : MonoBehaviour {

    public GameObject panelToDesactive;

    public TweenPosition tweenDisplay;
    public TweenAlpha tweenAlpha;

    public UILabel messageLabel;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
    public void DisplayPopUp(string message)
    {
        display(true);

        this.messageLabel.text = message;

        ActivateAllExcept(false, "BtClosePopup");
    }

    void ActivateAllExcept(bool activate, string _except) {
        Collider[] results = panelToDesactive.GetComponentsInChildren<Collider>();

        foreach(Collider c in results) {
            if (c.gameObject.name != _except) {
                print("test");
                c.enabled = activate;
            }
        }
    }

    public void displayOff()
    {

        // The exception name only matters for an object named "xxx"; every other collider is
        // enabled again.
        this.ActivateAllExcept(true, "xxx");

        display(false);
    }

    public void display(bool state)
    {
        tweenDisplay.Play(state);
        tweenAlpha.Play(state);
    }
}
