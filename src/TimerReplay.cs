/*
 * Shows a 3-2-1 countdown measured in frames rather than seconds, then "GO", and optionally sends
 * a message to a target object when it ends. launchTimer resets and starts it, and Update advances
 * it by one on each frame while isLaunched is true.
 */
using UnityEngine;

public class TimerReplay : MonoBehaviour {

    public TweenScale tweenDisplay;
    public UILabel lbl_timer;
    private float _initTime;
    private float _duration;
    public bool isLaunched;
    private float elapsedTime;
    GameObject parentObject;
    string parentFunction;

	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
        if (isLaunched) {
            this.elapsedTime += 1;
            // Example: a targetFrameRate of 60 gives a _duration of 120; at frame 40, 3 -
            // floor(3/120 × 40) = 2.
            this.lbl_timer.text = (3 - Mathf.Floor((3 / this._duration) * this.elapsedTime)) + "";

            if (this.elapsedTime > this._duration)
            {
                this.isLaunched = false;
                this.tweenDisplay.Play(false);
                this.lbl_timer.text = "GO";
                
                if (parentObject != null)
                {
                    parentObject.SendMessage(parentFunction, "", SendMessageOptions.DontRequireReceiver);
                }
            }
        }

	}

    public void launchTimer(GameObject parentGO = null, string parentFct = "")
    {

        this.parentObject = parentGO;
        this.parentFunction = parentFct;

        this.gameObject.SetActive(true);
        tweenDisplay.Play(true);
        lbl_timer.enabled = true;
        // The duration depends on Application.targetFrameRate; if that is zero or negative,
        // _duration is not positive and the countdown ends on the first frame.
        this._duration = Application.targetFrameRate * 2;
        this._initTime = Time.time;
        this.gameObject.transform.localPosition = new Vector3(0,0, 400);
        this.gameObject.transform.localScale  = new Vector3(0.2f,0.2f, 1);
        this.elapsedTime = 0;
        this.isLaunched = true;
        this.lbl_timer.text = "3";
    }

    
}
