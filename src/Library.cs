/*
 * Holds inspector references to prefabs, effects and audio clips for other scripts to read. Start
 * copies some of the single slots into the matching arrays.
 */
using UnityEngine;

/// <summary>
/// Unity adds an AudioSource to the GameObject when this component is added, if one is not already
/// there.
/// </summary>
[RequireComponent (typeof (AudioSource))]

public class Library : MonoBehaviour {

	public GameObject background1;
	public GameObject background2;

	public GameObject[] packedSpriteItems;
	public GameObject firstplan1;
	public GameObject firstplan2;
	public GameObject firstplan3;

	public GameObject[]  tabPieges = new GameObject[3];
	public GameObject piege1;
	public GameObject piege2;
	public GameObject piege3;
	public GameObject[]  tabPieces = new GameObject[3];
	public GameObject pieces1;
	public GameObject pieces2;
	public GameObject pieces3;

	public GameObject[]  tabEffects = new GameObject[3];
	public GameObject bonusEffect1;
	public GameObject waterEffect;
	public GameObject backgroundItem;
	public GameObject[]  tabCartEffects = new GameObject[1];

	public GameObject cartItem;
	public GameObject CleanBomb;

	
	public GameObject[] tabTrees;
	public GameObject dummyEffect;

	public AudioClip grincement;
	public AudioClip boing;

	/// <summary>
	/// The array slots hold these references only once Start has run, so readers should not use
	/// them before that.
	/// </summary>
	void Start () {
		tabPieges [0] = piege1;
		tabPieges [1] = piege2;
		tabPieges [2] = piege3;
		tabPieces [0] = pieces1;
		tabPieces [1] = pieces2;
		tabEffects [0] = bonusEffect1;
	}
}
