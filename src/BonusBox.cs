/*
 * Shows a row of bonus offers, one for each bonus type with a positive count in PlayerPrefs.
 * displayBeginBox offers advance and protection and hides itself on a timer. displayEndBox offers
 * a respawn once, pauses the game and fades in a backdrop. Each offer calls back ClickBonusBox or
 * hide, and onTweenHideFinished later destroys the offers.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusBox : MonoBehaviour {
	public GameObject BonusBoxGO;


	public List<GameObject> boxList = new List<GameObject>();
	public RandomLandscape _mainScript;
	public TweenPosition tweenPos;
	/// <summary>
	/// Number of offers placed by the current display call; it also gives each new offer its slot
	/// index.
	/// </summary>
	private int nbDisplay;
	private float espaceBox = 200;
	public bool isActive = false;


	public bool isEnd = false;
	/// <summary>
	/// The first displayEndBox call clears it, so the respawn offer shows at most once for each
	/// BonusBox.
	/// </summary>
	private bool firstRespawn = true;
	public TweenAlpha tweenFade;
	public CartControl cartScript;
	// Use this for initialization
	void Start () {
		this.gameObject.SetActive(false);
	}

	public bool displayBeginBox() {
		isActive = false;
		nbDisplay = 0;
		displayBox(BonusObjects.BONUS_AVANCE, 0);
		displayBox(BonusObjects.BONUS_PROTECTION, 2);
		if(nbDisplay > 0){
			tweenPos.Play(true);
			this.gameObject.AddComponent<TimerCallback>().initTimer(4, this.gameObject,"hide",false);
			isActive = true;
			recentre();
			return true;
		}
		else {
			return false;
		}
	}

	/// <summary>
	/// Shifts the row left by half its width less half a slot, which centres it on x 0. Two offers
	/// at 0 and 200 move by 100, to -100 and 100. A single offer moves by 0.
	/// </summary>
	void recentre() {
		int i = 0;
		foreach (GameObject box in boxList){ 
			box.transform.localPosition -= new Vector3(espaceBox*nbDisplay*0.5f -espaceBox*0.5f,0,0);
		}
	}

	public bool displayEndBox() {

		if(firstRespawn){
		firstRespawn = false;
		isActive = false;

		nbDisplay = 0;
		GameObject respawnBox = displayBox(BonusObjects.BONUS_RESPAWN, 1);
		if(respawnBox != null){
			respawnBox.transform.localScale = new Vector3(1.2f,1.2f,1f);
		}

		if(nbDisplay > 0){
			isEnd = true;
			fadeIn();
			tweenPos.Play(true);
			// Counts frames, as the game is paused while the offer shows.
			this.gameObject.AddComponent<TimerCallback>().initTimer(4, this.gameObject,"hide",true);
			isActive = true;
			PauseGame.Pause();
			return true;
		}
		else {
			return false;
		}
		}
		else {
			return false;
		}
	}

	/// <summary>
	/// When the stored count is 0 or less, it returns null and adds nothing; PlayerPrefs gives 0
	/// for a missing key. Otherwise it puts the offer in the next 200-unit slot and bumps
	/// nbDisplay.
	/// </summary>
	GameObject displayBox(string typeBox, int spritePos) {
		int nbBonus = PlayerPrefs.GetInt(typeBox);
		if(nbBonus > 0){
			this.gameObject.SetActive(true);
			GameObject box = Instantiate(BonusBoxGO,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			box.transform.parent = this.gameObject.transform;
			box.transform.localScale = new Vector3(1,1,1);
			box.transform.localPosition = new Vector3(nbDisplay*espaceBox,0,0);
			box.GetComponent<BonusBoxObject>().init(this,typeBox, nbBonus, spritePos);
			boxList.Add(box);
			nbDisplay++;
			return box;
		}
		else {
			return null;
		}
	}

	public void hide() {
		// A row hidden early drops its timer, which would otherwise fire when the row shows again.
		Destroy(GetComponent<TimerCallback>());
		tweenPos.Play(false);
		isActive = false;
		// Only the end offer resumes the game and ends the run. A respawn click clears isEnd
		// before calling hide, so the run goes on.
		if(isEnd){
			fadeOut();
			PauseGame.Resume();
			_mainScript.endGame();
		}
	}

	void onTweenHideFinished() {
		// If a display call ran during the hide tween, isActive is set again and the offers are
		// kept.
		if(!isActive){
			foreach (GameObject box in boxList) {
				Destroy(box);
			}
			boxList.Clear();
			this.gameObject.SetActive(false);
		}

	}

	public void ClickBonusBox(string type) {
		if(type == BonusObjects.BONUS_RESPAWN){
			_mainScript.scriptCart.respawn();
			isEnd = false;
			fadeOut();
			PauseGame.Resume();
		}
		else if (type == BonusObjects.BONUS_AVANCE){
			_mainScript.scriptCart.doSuperFly(6);
		}
		else if (type == BonusObjects.BONUS_PROTECTION){
			_mainScript.scriptCart.setShield(true);
		}
		_mainScript.boxUsedInAGame = true;
		hide();
	}
	
	public void fadeIn(){
		tweenFade.from = 0;
		
		tweenFade.to = 0.6f;
		tweenFade.Play(true);
	}

	public void fadeOut(){
		tweenFade.from = 0;
		tweenFade.to = 0.7f;
		tweenFade.Play(false);
	}


	public void display(int nbBonus, string type, RandomLandscape mainScript, bool ignoreTS=false) {
	}

	void useBonus() {
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	
	
}
