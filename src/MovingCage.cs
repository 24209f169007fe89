/*
 * Displays a shop item as a hanging cage with a physics-driven ball. Start randomises the ball's
 * drags, saves its scale and hides the two content holders that don't match the type. setInfos
 * stores the store entry, shows the price unless the item is bought, hides the padlock for
 * collectable items and draws the image. setImage also runs on every enable and reads storeObject.
 * Other methods toggle chain physics, tween the glow and play the unlock effect.
 */
using UnityEngine;

public class MovingCage : MonoBehaviour {
	public string objectState;
	public static string STATE_BUY = "statebuy";
	public static string STATE_SELECTED = "stateselected";
	public static string STATE_UNSELECTED = "stateunselected";

	public static string KID = "kid";
	public static string KART = "kart";
	public static string BONUS = "bonus";
	public bool isCollectable;

	public GameObject buttonCage;
	public UILabel label;
	public string type;

	public PackedSprite KartText;
	
	public PackedSprite HeadText;
	public GameObject HeadSprite;
	
	public PackedSprite StoreText;

	public GameObject kidCont;
	public GameObject cartCont;
	public GameObject bonusCont;
	
	public GameObject lueur;
	public GameObject boule;
	public GameObject joint1;
	public GameObject joint2;
	public GameObject accroche;
	public GameObject priceCont;

	public GameObject cadenas;
	public Vector3 initScale;
	public TweenScale tweenBoule;
	public StoreObject storeObject;
	public ParticleSystem CadenasEffect;

	// Use this for initialization
	void Start () {
		// Random drag from 1 to 2 makes each cage swing differently.
		boule.rigidbody.drag = Random.Range(1.0f,2.0f);
		boule.rigidbody.angularDrag = Random.Range(1.0f,2.0f);

		initScale = boule.transform.localScale;

		if(type==KID){
			cartCont.SetActive(false);
			bonusCont.SetActive(false);
		}
		else if(type==KART){
			kidCont.SetActive(false);
			bonusCont.SetActive(false);
		}
		else if(type==BONUS){
			kidCont.SetActive(false);
			cartCont.SetActive(false);
		}
	}

	void OnEnable () {
		setImage();
	}

	public void setInfos(StoreObject objectInfos){
		label.text = objectInfos._price + " ";
		storeObject = objectInfos;

		priceCont.SetActive(!storeObject._isBuy);
		// The padlock is only ever hidden here, so a non-collectable entry leaves it as it was.
		if(storeObject._isCollectable){
			cadenas.SetActive(false);
		}
		setImage();
	}

	public void setImage(){
		if(type==KART){
			KartText.PauseAnim();
			KartText.SetFrame(0,storeObject._posImg);
		}
		else if(type==KID){
			// Kid heads are Animator states named kid_ plus the image index, and a speed of 0
			// holds that state still.
			HeadSprite.GetComponent<Animator>().Play("kid_"+storeObject._posImg);
			HeadSprite.GetComponent<Animator>().speed = 0;
		}
		else if(type==BONUS){
			StoreText.PauseAnim();
			StoreText.SetFrame("BONUS",storeObject._posImg);
		}
	}

	public void setDraggablePanel(UIDraggablePanel pan){
		UIDragPanelContents cont = buttonCage.GetComponent<UIDragPanelContents>();
		cont.draggablePanel = pan;
	}

	public void onClickButton(){
	}

	public void activeCage(){
		// Clearing isKinematic lets physics move all four bodies; desactiveCage sets it again to
		// freeze them.
		joint1.rigidbody.isKinematic = false;
		joint2.rigidbody.isKinematic = false;
		boule.rigidbody.isKinematic = false;
		accroche.rigidbody.isKinematic = false;
	}

	public void desactiveCage(){
		joint1.rigidbody.isKinematic = true;
		joint2.rigidbody.isKinematic = true;
		boule.rigidbody.isKinematic = true;
		accroche.rigidbody.isKinematic = true;
	}

	public void selectCage(){
		// The ball tween plays forward on select and backward on unselect, while the glow scales
		// to 2 or back to 0 over 0.7 seconds.
		tweenBoule.Play(true);
		iTween.ScaleTo(lueur,iTween.Hash("x",2,"y",2,"islocal",true,"time",0.7f));
	}

	public void unselectCage(){
		tweenBoule.Play(false);
		iTween.ScaleTo(lueur,iTween.Hash("x",0,"y",0,"islocal",true,"time",0.7f));
	}

	public void buyCage(){
		priceCont.SetActive(false);
		CadenasEffect.Play(true);
	}
}
