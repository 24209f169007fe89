/*
 * Ticks three checks in turn; validNext returns true only on the third call.
 */
using UnityEngine;

public class tutoCheckboxs : MonoBehaviour {

    public TweenPosition tweenDisplay;
    public GameObject check1, check2, check3;

    private int nbValid;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// raz hides the checks but keeps nbValid, so later calls count past 3, tick nothing and return
    /// false.
    /// </summary>
    public void raz() {
        check1.SetActive(false);
        check2.SetActive(false);
        check3.SetActive(false);
    }

    public bool validNext() {
        bool isValid = false;
        this.nbValid++;

        if (nbValid == 1)
        {
            check1.SetActive(true);
        }

        if (nbValid == 2)
        {
            check2.SetActive(true);
        }

        if (nbValid == 3)
        {
            check3.SetActive(true);
            isValid = true;
        }

        return isValid;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
