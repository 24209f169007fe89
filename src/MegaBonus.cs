/*
 * Chooses which mega bonus appears and applies it when collected. Start moves nextPosition 100–119
 * ahead, and each displayMegaBonus moves it a further 300–399. displayMegaBonus then picks one of
 * four bonuses, leaning toward the one that suits the selected cart, and shows its icon.
 * getMegaBonus triggers a bomb or a shield on the cart and returns the bonus name.
 */
using UnityEngine;

public class MegaBonus : MonoBehaviour {
	public IconMegabonus iconMegabonus;
	public static string BONUS_BOMB = "bonus_bomb";
	private bool isMoreBomb;
	private bool isMoreShield;
	private bool isMoreBridge;
	private bool isMoreMagnet;
	private string bonusName;
	public int nextPosition;

	// Use this for initialization
	void Start () {
		nextPosition += Random.Range(100,120);
	}

	public void displayMegaBonus(RandomLandscape mainScript){
		nextPosition += Random.Range(300,400);

		// Range(0,4) gives 0–3. When the coin flip below succeeds, the cart's bonus is forced, so
		// its overall chance is 0.5 + 0.5 × 0.25 = 62.5%.
		int rand = Random.Range(0,4);

		string selectName = mainScript.scriptCart.selectetKartObj._idName;

		if(selectName == CartControl.CART_BUBBLE){
			if(randomBoolean()){
				rand = 1;
			}
		}
		else if(selectName == CartControl.CART_FIRE){
			if(randomBoolean()){
				rand = 3;
			}
		}
		else if(selectName == CartControl.CART_ROBOT){
			if(randomBoolean()){
				rand = 0;
			}
		}
		else if(selectName == CartControl.CART_ZOMBIE){
			if(randomBoolean()){
				rand = 2;
			}
		}
		
		switch(rand){ 
			case 0: bonusName = SpecialState.MAGNET;break;
			case 1: bonusName = SpecialState.SHIELD;break;
			case 2: bonusName = SpecialState.BRIDGE;break;
			case 3: bonusName = BONUS_BOMB;break;
			default: bonusName = BONUS_BOMB;break;
		}

		iconMegabonus.setBonus(bonusName);
	}

	public string getMegaBonus(CartControl parentGO){
		if(bonusName == BONUS_BOMB){
			parentGO.doBomb();
		}
		if(bonusName == SpecialState.SHIELD){
			parentGO.setShield(true);
		}
		// Only bomb and shield act here; the magnet and bridge names are just returned to the
		// caller.
		return (bonusName);
	}

	private bool randomBoolean(){
		int rand = Random.Range(0,2);
		return rand == 0;
	}
}
