/*
 * Sets up a house wall spline and places decorations along it. initColors must run before setSize,
 * because setSize picks a random row from the colour table. setSize reads the width from spline
 * point 1. With a non-zero size it moves that point, recolours the wall and rebuilds the mesh. The
 * stored width bounds addItem, which alternates lights and random paintings along the wall.
 */
using UnityEngine;
using System.Collections.Generic;

public class House : MonoBehaviour {
	/// <summary>
	/// Four rows of two colours each: column 0 is fill colour 1 and also the outline, and column 1
	/// is fill colour 2.
	/// </summary>
	Color[,] tabColors;
	public GameObject Wall;
	public IRageSpline WallSpline;
	public MeshRenderer wallMesh;
	public Material[] tabMats;
	public GameObject Entrance;
	public GameObject Exit;
	public GameObject Door;
	public GameObject DoorEffect;
	List<GameObject> listTableaux = new List<GameObject>();
	public GameObject mur;
	public BeginObject murs;
	public float posMur;
	public Camera cam;
	public float width;
	private int numObject;


	void Start () {

	}

	public void active(bool flag){
		gameObject.SetActive(flag);
	}

	public void initColors(){
		tabColors = new Color[4,2]{
			{getHexaColor(32,0,22,1),getHexaColor(0,33,47,1)},
			{getHexaColor(0,0,0,1),getHexaColor(0,29,53,1)},
			{getHexaColor(0,0,0,1),getHexaColor(48,91,128,1)},
			{getHexaColor(0,0,0,1),getHexaColor(72,37,84,1)}
		};
	}

	public void setSize(float newSize = 0){
		WallSpline = Wall.GetComponent(typeof(RageSpline)) as IRageSpline;
		Vector3 tempPoint = WallSpline.GetPosition(1);
		float newWidth = tempPoint.x;

		// Length/2 is the row count of 4, so rand is 0 to 3.
		int rand = Random.Range(0, tabColors.Length/2);
		wallMesh.material = tabMats[0];

		// With a size of zero the wall keeps its spline width and colours, and only the material
		// and the width field are updated.
		if (newSize!=0){
			newWidth = newSize;
			WallSpline.SetPoint(1,new Vector3(newWidth,tempPoint.y,tempPoint.z));
			WallSpline.SetFillColor1(tabColors[rand,0]);
			WallSpline.SetFillColor2(tabColors[rand,1]);
			WallSpline.SetOutlineColor1(tabColors[rand,0]);
			WallSpline.RefreshMesh(true, false, false);
		}

		width = newWidth;
	}

	public void setSize(float randomWidth,BeginObject tabList){
	}

	void addEntrance(){
	}

	public void addItem(float itmPosition,GameObject item){
		PackedSprite sprite = item.GetComponentInChildren(typeof(PackedSprite)) as PackedSprite;
		// Items within 30 units of either end of the wall are skipped and don't advance numObject,
		// so the light/painting alternation counts only placed items.
		if(itmPosition>Wall.transform.position.x+30){
			if(itmPosition<Wall.transform.position.x+width-30){
				// Even counts place a light at a height of 80–90. Odd counts place a painting
				// frame from 0 to 5, shifted up to 10 units in x, at a height of 40–90. Both sit 5
				// units in front of the wall in z.
				if(numObject%2==0){
					sprite.SetFrame("LIGHT",0);
					sprite.transform.position = new Vector3(itmPosition,Random.Range(80f,90f),Wall.transform.position.z-5);
				}
				else{
					int rand = Random.Range(0,6);
					sprite.SetFrame("TABLEAUX",rand);
					sprite.transform.position = new Vector3(itmPosition+Random.Range(-10f,10f),Random.Range(40f,90f),Wall.transform.position.z-5);
				}
				numObject++;
			}
		}
	}

	private Color getHexaColor(float r , float v , float b , float a){
		return new Color(r/255,v/255,b/255,a);
	}
}
