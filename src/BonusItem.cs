/*
 * A collectible placed on a strip. When collected it hides itself, pays money through
 * RandomLandscape and plays a shine effect. With magnet on, it flies toward the cart each frame.
 * enable and disable switch it between live and pooled states, and setSpecial renames its trigger.
 */
using UnityEngine;

public class BonusItem : MonoBehaviour {
	
	public float _hauteur;
	public GameObject _bande;
	private Camera cam;
	
	public string type;
	public SpriteRenderer textureSprite;
	public GameObject texture;
	public PackedSprite sprite;
	public GameObject trigger;
	public ParticleSystem shinyEffect;
	public RandomLandscape randomLineScript;
	
	public bool isMagnet = false;
	
	void Start () {
		this.cam = Camera.main;
		this.randomLineScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();
		this.shinyEffect.gameObject.SetActive(false);
	}
	
	public void setParam(float hauteur, GameObject bande) {
		this._hauteur = hauteur;
		this._bande = bande;
	}
	
	void Update () {
		if(this.isMagnet) {
			Vector3 distVect = this.randomLineScript.scriptCart.capsule.transform.position - this.transform.position - new Vector3(20,0,0);			

			// Each frame covers 15% of the remaining gap plus 5 units in x. E.g. a gap of 80 by 40
			// moves it 17 right and 6 up. The 20-unit x offset aims just behind the capsule.
			float incX = ((distVect.x*0.5f)*0.3f) + 5;
			float incY = (distVect.y*0.5f)*0.3f;
			
			this.transform.position += new Vector3(incX,incY,0);
			
			
		}
	}
	
	public void getBonus() {
		// disable runs first because it switches the shine effect off; the effect is switched on
		// afterwards.
		disable();
		this.randomLineScript.addMoneyBonus();
		this.shinyEffect.gameObject.SetActive(true);
		this.shinyEffect.Play(true);
		this.playSound();
	}
	
	public void setSpecial() {
		this.sprite.PlayAnim(0);
		this.trigger.name = "BonusCapsuleSpecial";
	}
	
	public void doMagnet() {
		this.isMagnet = true;
		// Reparenting to RandomLandscape detaches the item from its strip, so it keeps flying
		// toward the cart.
		this.transform.parent = this.randomLineScript.transform;
	}
	
	public void disable() {
		this.sprite.StopAnim();
		this.isMagnet = false;
		this.textureSprite.enabled = false;
		this.shinyEffect.gameObject.SetActive(false);
	}
	
	public void playSound() {
		
	}
	
	/// <summary>
	/// Restores the normal trigger name that setSpecial replaced.
	/// </summary>
	public void enable() {
		this.isMagnet = false;
		this.textureSprite.enabled = true;
		this.trigger.name = "BonusCapsule";
	}
}
