/*
 * One offer in a BonusBox row. init stores the parent, type, count and sprite row. display then
 * writes the localized button texts and the count, and stops the item sprite at frame (0,
 * spritePos). A use click spends one bonus, saves the new count under the type key and lets the
 * parent apply it. Skip only hides the row.
 */
using UnityEngine;

public class BonusBoxObject : MonoBehaviour {

	public string _type;
	public int _nbBonus;
	public TweenPosition tweenPos;
	public UILabel btnLabel, btnSkip;
	public UILabel nbObjectsLabel;
	private BonusBox _parentGo;
	public int _spritePos;
	public PackedSprite item;

	void Start(){
	}

	public void init(BonusBox parentGo, string type, int nbBonus, int spritePos) {
		_parentGo = parentGo;
		_nbBonus = nbBonus;
		_type = type;
		_spritePos = spritePos;
		display();
	}

	public void display(){
		btnLabel.text = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>().myLanguage.getText("use");
		btnSkip.text = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>().myLanguage.getText("skip");
		nbObjectsLabel.text = _nbBonus+"";
		item.PauseAnim();
		item.SetFrame(0,_spritePos);
	}

	void bonusClick(){
		// Clicks count while the row is shown, and the game runs or the paused end-of-run offer
		// shows.
		if(_parentGo.isActive && (!PauseGame.paused || _parentGo.isEnd)){
			_nbBonus --;
			PlayerPrefs.SetInt(_type, _nbBonus);
			nbObjectsLabel.text = _nbBonus+"";
			_parentGo.ClickBonusBox(_type);
		}

	}

	void bonusSkip(){
		if(_parentGo.isActive && (!PauseGame.paused || _parentGo.isEnd)){
		_parentGo.hide();
		}
	}

	// Update is called once per frame
	void Update () {
	
		
	}
}
