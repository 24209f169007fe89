/*
 * Turns the multiplier badge on or off using scale, alpha, glow and particle effects; turning it
 * off also resets the label to X2 through setX3(false).
 */
using UnityEngine;

/// <summary>
/// Score multiplier badge: shows x2, and switches to X3 through setX3.
/// </summary>
public class x2Icon : MonoBehaviour {


    public TweenColor circleColor;
    public TweenScale iconeScale;
    public TweenAlpha labelAlpha;

    public UILabel labelX2;

    public GameObject lueur;

    public ParticleSystem effect;

	// Use this for initialization
	void Start () {
	}

    public void setActive(bool state) {

        this.iconeScale.Play(state);
        this.labelAlpha.Play(state);
        this.lueur.SetActive(state);
        this.effect.gameObject.SetActive(state);
        if (state)
        {
            this.effect.Play(true);

        }
        else {
            setX3(false);
            effect.Stop(true);
        }

    }


    public void setX3(bool state) {
        
        // The color tween plays forward for X3 and backward for X2, together with the label text.
        this.circleColor.Play(state);
        if (state)
        {
            this.labelX2.text = "X3";
        }
        else {
            this.labelX2.text = "X2";
        }
    }
	
	
}
