/*
 * Shows and removes one landscape enemy. Display activates the sprite, plays the animation for the
 * given type and stores that type. killEnemy uses the stored type to notify RandomLandscape,
 * either to activate the button or to play the trampoline sound. It then spawns the explosion and
 * hides the sprite. randomLineScript is set in Start, so killEnemy relies on Start having run.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public static string TRAMPOLINE = "Trampoline";
	public static string BLUEGHOST = "BlueGhost";
	public static string BUTTON = "Button";
	public GameObject spriteObj;
	public PackedSprite spriteAnim;
	public GameObject explodeEffect;
	private string type;
	public float boundValue;
	private RandomLandscape randomLineScript;

	void Start () {
		randomLineScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();
	}

	public void Display(string nameEnemy){
		spriteObj.SetActive(true);
		if(nameEnemy==TRAMPOLINE){
			spriteAnim.PlayAnim(nameEnemy);
		}
		else if(nameEnemy==BLUEGHOST){
			spriteAnim.PlayAnim(nameEnemy);
		}
		else if(nameEnemy==BUTTON){
			// Buttons reuse the trampoline animation.
			spriteAnim.PlayAnim(TRAMPOLINE);
		}
		type = nameEnemy;
	}

	public void killEnemy(){
		if(type==BUTTON){
			randomLineScript.activeButton();
		}
		if(type==TRAMPOLINE){
			randomLineScript.mySounds.jumpOnTrampoline();
		}
		GameObject expl = Instantiate(explodeEffect,transform.position,Quaternion.identity) as GameObject;
		// Parenting keeps the explosion moving with the enemy.
		expl.transform.parent = transform;
		spriteObj.SetActive(false);
	}
}
