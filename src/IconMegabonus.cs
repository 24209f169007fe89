/*
 * Shows one mega-bonus icon at a time. setBonus hides every icon first, then activates the one
 * whose bonus name matches, so an unknown name leaves all icons hidden. The X2 icon is only ever
 * hidden here.
 */
using UnityEngine;

public class IconMegabonus : MonoBehaviour {
	public GameObject spriteShield;
	public GameObject spriteBomb;
	public GameObject spriteBridge;
	public GameObject spriteX2;
	public GameObject spriteMagnet;

	public void setBonus(string bonusName){
		desactiveAll();
		if(bonusName==SpecialState.MAGNET){
			spriteMagnet.SetActive(true);
		}
		else if(bonusName == SpecialState.BRIDGE){
			spriteBridge.SetActive(true);
		}
		else if(bonusName == MegaBonus.BONUS_BOMB){
			spriteBomb.SetActive(true);
		}
		else if(bonusName == SpecialState.SHIELD){
			spriteShield.SetActive(true);
		}
	}

	public void desactiveAll(){
		spriteMagnet.SetActive(false);
		spriteBridge.SetActive(false);
		spriteBomb.SetActive(false);
		spriteShield.SetActive(false);
		spriteX2.SetActive(false);
	}
}
