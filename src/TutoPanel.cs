/*
 * Runs the tutorial panel: it slides in or out, plays particles when a step is validated, and
 * shows the step number and the step text. desactive hides the object only when the last display
 * call was a hide.
 */
using UnityEngine;

public class TutoPanel : MonoBehaviour {

    public ParticleSystem particules;

    public TweenPosition tweenPos;

    public UILabel descriptionLabel, etapeLabel;

    bool isDisplay;

	// Use this for initialization
	void Start () {
        setStep(0);
	
	}

    /// <summary>
    /// The object is always activated first, so a hide still plays its tween; desactive can then
    /// switch the object off.
    /// </summary>
    public void display(bool state) {
        this.gameObject.SetActive(true);
        tweenPos.Play(state);
        isDisplay = state;
    }

    public void validStep()
    {
        particules.Play(true);
    }

    public void desactive() {
        if (!isDisplay)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void setStep(int step) {
        this.etapeLabel.text = step + "I9";    
    }

    public void setText(string description) {
        descriptionLabel.text = description;
    }
}
