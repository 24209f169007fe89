/*
 * A track strip made of a plank sprite on a support. It holds up to five spawned items and two
 * platform slots, tints itself for the chosen level, and can switch to a hole look. Start must run
 * before addItem, because it allocates itemsTab and platformTab. initColors then sets the strip's
 * depth and palette, addItem fills the slots, and removeItems returns everything to a pool.
 * setType and setGhostPlatform switch between the normal and hole looks, and isBreak lets
 * removeItems restore a broken plank.
 */
using UnityEngine;

public class Bande : MonoBehaviour {
	public Color selectCol;
	private string levelSelected;
	public GameObject Cube;
	public string type;
	public static string NORMAL = "normal";
	public static string HOLE = "hole";
	public Color color1;
	public Color color2;
	public Color color3;//House
	public Color color4;
	public GameObject itemsGroup;	
	public GameObject[] itemsTab;
	public Platform[] platformTab;
	public PackedSprite planche;
	public GameObject plancheGO;
	public GameObject ghostPlatform;
	public SpriteRenderer ghostPlatformR;
	public PackedSprite support;
	public GameObject supportGO;
	public GameObject SpriteGroup;
	private int nbItems;
	private float initPosPlancheY;
	private float initPosPlancheZ;
	private int idBande;
	private bool isBreak = false;
	
	void Start() {
		this.platformTab = new Platform[2];
		this.itemsTab = new GameObject[5];
		this.itemsGroup = new GameObject("itemsGroup");
		this.itemsGroup.transform.parent = this.transform;
		this.type = Bande.NORMAL;
		this.ghostPlatformR.enabled = false;
	}
	
	/// <summary>
	/// Lowers z by numBande*0.001, so strip 3 sits 0.003 lower than strip 0 and overlapping strips
	/// draw in a fixed order.
	/// </summary>
	public void initColors(Color col1, Color col2, Color col3, Color col4, int numBande) {
		this.idBande = numBande;
		this.SpriteGroup.transform.position = new Vector3(this.SpriteGroup.transform.position.x,
																this.SpriteGroup.transform.position.y,
																this.SpriteGroup.transform.position.z - (numBande*0.001f));
		this.initPosPlancheY = this.SpriteGroup.transform.position.y;
		this.initPosPlancheZ = this.SpriteGroup.transform.position.z;
		
		// Random.Range with ints excludes the upper bound, so the plank gets frame 0, 1 or 2.
		// Frame 3 is the broken plank.
		this.planche.PlayAnim("PLANCHE",Random.Range(0,3));
		this.planche.PauseAnim();
		this.support.PlayAnim("SUPPORT",0);
		this.support.PauseAnim();
		this.color1 = col1;
		this.color2 = col2;
		this.color3 = col3;
		this.color4 = col4;
		this.planche.SetColor(color1);
		this.support.SetColor(color1);
		this.selectCol = color1;
	}
	
	public void breakWood() {
		this.planche.SetCurFrame(3);
		this.planche.PauseAnim();
		this.isBreak = true;
	}
	
	/// <summary>
	/// Position 1 makes the first platform disappear and position 2 the second. Any other value
	/// does nothing.
	/// </summary>
	public void justPassed(int position) {
		if(this.platformTab[0] != null && position == 1) {
			this.platformTab[0].disparition();
		}
		if(this.platformTab[1] != null && position == 2) {
			this.platformTab[1].disparition();
		}
	}
	
	/// <summary>
	/// Only deactivates the platforms and keeps the references; removeItems is what clears the
	/// slots.
	/// </summary>
	public void removePlatforms() {
		if(this.platformTab[0] != null) {
			this.platformTab[0].gameObject.SetActive(false);
		}
		if(this.platformTab[1] != null) {
			this.platformTab[1].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Types "platform1" and "platform2" also fill platform slots 0 and 1. A non-empty type becomes
	/// the object's name, which is how removeItems and getBonus later find "Bonus" items.
	/// </summary>
	public void addItem(GameObject item, string type = "") {
		if(type == "platform1") {
			this.platformTab[0] = item.GetComponent<Platform>();
		}
		if(type == "platform2") {
			this.platformTab[1] = item.GetComponent<Platform>();
		}
		item.transform.parent = this.itemsGroup.transform;
		if(type != string.Empty) {
			item.name = type;
		}
		// The count goes up first, so the item lands at index nbItems-1. itemsTab has five slots,
		// so at most five items fit between removeItems calls.
		this.nbItems++;
		this.itemsTab[this.nbItems-1] = item;
	}
	
	/// <summary>
	/// Each held item is moved to the origin, reparented under pool and deactivated, so the pool
	/// can hand it out again.
	/// </summary>
	public void removeItems(GameObject pool, bool onlyBandes = false) {
		for(int i=0; i<this.nbItems; i++) {
			if(this.itemsTab[i] != null) {
				this.itemsTab[i].transform.position = Vector3.zero;
				this.itemsTab[i].transform.parent = pool.transform;
				this.itemsTab[i].SetActive(false);
				if(this.itemsTab[i].name == "Bonus") {
					// Bonus items also stop their animation and magnet pull so they do not keep
					// chasing the cart while pooled.
					this.itemsTab[i].GetComponent<BonusItem>().disable();
				}
				this.itemsTab[i] = null;
			}
		}
		this.nbItems=0;
		this.platformTab[0] = null;
		this.platformTab[1] = null;
		// A plank broken by breakWood or setGhostPlatform gets a random intact frame again when
		// the strip is recycled.
		if(this.isBreak) {
			this.planche.SetCurFrame(Random.Range(0,3));
			this.isBreak = false;
		}
	}
	
	/// <summary>
	/// Empty slots in the returned ten-slot array stay null, and only the five itemsTab entries are
	/// scanned.
	/// </summary>
	public GameObject[] getBonus() {
		int cpt = 0;
		GameObject[] bonusTab = new GameObject[10];
		foreach(GameObject item in this.itemsTab) {
			if(item != null && item.name == "Bonus") {
				bonusTab[cpt] = item;
				cpt++;
			}
		}
		return bonusTab;
	}
	
	public void CheckColor() {
		
	}
	
	/// <summary>
	/// House uses color3, both wood levels use color2 and any other level uses color1. The sprites
	/// are only repainted when the colour actually changes.
	/// </summary>
	public void setColor(string lvlSelec) {
		Color col;
		if(lvlSelec == GameInfos.LVL_HOUSE) {
			col = this.color3;
		} else if(lvlSelec == GameInfos.LVL_WOOD) {
			col = this.color2;
		} else if(lvlSelec == GameInfos.LVL_WOOD2) {
			col = this.color2;
		} else {
			col = this.color1;
		}
		if(this.selectCol != col) {
			this.selectCol = col;
			this.planche.SetColor(col);
			this.support.SetColor(col);
		}
	}
	
	public string getType() {
		return this.type;
	}
	
	/// <summary>
	/// Only has an effect on a hole strip. It shows the ghost platform over a broken plank and sets
	/// isBreak so removeItems restores it.
	/// </summary>
	public void setGhostPlatform() {
		if(this.type == Bande.HOLE) {
			this.ghostPlatformR.enabled = true;
			this.planche.SetCurFrame(3);
			this.planche.PauseAnim();
			this.isBreak = true;
		}
	}
			
	
	public void setType(string t) {
		// The ghost platform is hidden on every call, so setGhostPlatform must come after setType.
		this.ghostPlatformR.enabled = false;
		if(t == Bande.HOLE) {
			this.type = Bande.HOLE;
			this.plancheGO.renderer.enabled = false;
			this.support.SetColor(new Color(1,1,1,1));
			// Drops the support 20 units and hides the plank, leaving a gap.
			this.SpriteGroup.transform.localPosition = new Vector3(0,-20,
																this.SpriteGroup.transform.localPosition.z);
			this.support.PlayAnim("SPECIAL",0);
			this.support.PauseAnim();
		} else if(t == Bande.NORMAL && this.type != Bande.NORMAL) {
			this.type = Bande.NORMAL;
			this.plancheGO.renderer.enabled = true;
			this.support.SetColor(this.selectCol);
			this.SpriteGroup.transform.localPosition = new Vector3(0,0,
																this.SpriteGroup.transform.localPosition.z);
			this.support.PlayAnim("SUPPORT",0);
			this.support.PauseAnim();
		}
	}
	
	/// <summary>
	/// Replaces the local z outright, e.g. Pos 2 gives -0.2, which also drops the per-strip offset
	/// set in initColors.
	/// </summary>
	public void MoveFront(int Pos) {
		this.SpriteGroup.transform.localPosition = new Vector3(this.SpriteGroup.transform.localPosition.x,
																this.SpriteGroup.transform.localPosition.y,
																-Pos*0.1f);
	}
}
