/*
 * A strip variant drawn with a RageSpline fill instead of sprites. It recolours the fill for the
 * level, tints it translucent when it is a hole, and parents up to five items under its own group.
 * Items are handed back to a pool by reparenting only.
 */
using UnityEngine;

public class Bande2 : MonoBehaviour {
	public Color selectCol;
	private string levelSelected;
	private IRageSpline bandeSpline;
	public GameObject bandeSprite;
	public GameObject Cube;
	public static string NORMAL = "normal";
	public static string HOLE = "hole";
	private string type;
	public Color color1;
	public Color color2;
	public GameObject itemsGroup;	
	public GameObject[] itemsTab;
	private int nbItems;
	
	void Start() {
		this.itemsTab = new GameObject[5];
		this.itemsGroup = new GameObject("itemsGroup");
		this.itemsGroup.transform.parent = this.transform;
		this.bandeSpline = this.gameObject.GetComponentInChildren(typeof(RageSpline)) as IRageSpline;
		this.type = Bande2.NORMAL;
	}
	
	/// <summary>
	/// Looks up the spline again if Start has not run yet, so colours can be set right after
	/// instantiation.
	/// </summary>
	public void initColors(Color col1, Color col2) {
		if(this.bandeSpline == null) {
			this.bandeSpline = this.gameObject.GetComponentInChildren(typeof(RageSpline)) as IRageSpline;
		}
		this.color1 = col1;
		this.color2 = col2;
		this.bandeSpline.SetFillColor1(col1);
		this.bandeSpline.RefreshMesh();
		this.selectCol = col1;
	}
	
	/// <summary>
	/// Count goes up first, so the item fills index nbItems-1, and the five-slot array caps it at
	/// five items.
	/// </summary>
	public void addItem(GameObject item) {
		item.transform.parent = this.itemsGroup.transform;
		this.nbItems++;
		this.itemsTab[this.nbItems-1] = item;
	}
	
	/// <summary>
	/// Items are only moved to the origin and reparented. They stay active and their array slots
	/// are not cleared.
	/// </summary>
	public void removeItems(GameObject pool) {
		for(int i=0; i<this.nbItems; i++) {
			this.itemsTab[i].transform.position = Vector3.zero;
			this.itemsTab[i].transform.parent = pool.transform;
		}
		this.nbItems=0;
	}
	
	/// <summary>
	/// Wood uses color2; house and every other level use color1. The mesh is refreshed only on a
	/// real change.
	/// </summary>
	public void setColor(string lvlSelec) {
		Color col;
		if(lvlSelec == GameInfos.LVL_HOUSE) {
			col = this.color1;
		} else if(lvlSelec == GameInfos.LVL_WOOD) {
			col = this.color2;
		} else {
			col = this.color1;
		}
		if(this.selectCol != col) {
			this.bandeSpline.SetFillColor1(col);
			this.bandeSpline.RefreshMesh(true, false, false);
			this.selectCol = col;
		}
	}
	
	public void setType(string t) {
		// A hole tints the sprite with color1 and gives the spline a translucent blue fill at 0.3
		// alpha.
		if(t == Bande2.HOLE) {
			this.type = Bande2.HOLE;
			this.bandeSprite.renderer.material.color = this.color1;
			this.bandeSpline.SetFillColor1(new Color(0.4f,0.4f,0.8f,0.3f));
			this.bandeSpline.RefreshMesh(true, false, false);
		} else if(t == Bande2.NORMAL && this.type != Bande2.NORMAL) {
			this.type = Bande2.NORMAL;
			this.bandeSpline.SetFillColor1(this.selectCol);
			this.bandeSpline.RefreshMesh(true, false, false);
		}
	}
}
