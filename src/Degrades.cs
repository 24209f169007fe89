/*
 * Tints two background landscape splines with gradient colours chosen per level. Start caches the
 * spline interface from each assigned object, builds the colour tables and applies the cave set
 * through setColor, which needs those cached splines. Later calls to setColor set each spline's
 * bottom depth, pick a random row of the level's table, apply two fill colours to each spline and
 * rebuild both meshes. activeDegrades shows or hides both objects together.
 */
using UnityEngine;

public class Degrades : MonoBehaviour {
	public GameObject degrade1;
	public GameObject degrade2;
	IRageSpline degrade1Spline;
	IRageSpline degrade2Spline;
	/// <summary>
	/// Each row holds four colours: columns 0 and 1 become the first spline's two fill colours, and
	/// columns 2 and 3 the second spline's.
	/// </summary>
	Color[,] tabColorsCave;
	Color[,] tabColorsWood1;
	Color[,] tabColorsWood2;

	void Start () {
		degrade1Spline = degrade1.gameObject.GetComponentInChildren(typeof(RageSpline)) as IRageSpline;
		degrade2Spline = degrade2.gameObject.GetComponentInChildren(typeof(RageSpline)) as IRageSpline;

		tabColorsCave = new Color[1,4]{
			{getHexaColor(89,37,82,1),getHexaColor(0,0,0,0f),getHexaColor(0,234,255,1),getHexaColor(44,8,31,0f)} // rose
		};

		tabColorsWood1 = new Color[4,4]{
			{getHexaColor(23,26,56,1),getHexaColor(0,21,49,0.25f),getHexaColor(0,255,234,0.89f),getHexaColor(0,12,69,0f)},
			{getHexaColor(53,23,56,1),getHexaColor(0,21,49,0.25f),getHexaColor(0,10,10,0.89f),getHexaColor(0,10,69,0f)},
			{getHexaColor(0,234,255,61),getHexaColor(0,21,49,0.25f),getHexaColor(0,10,10,0.89f),getHexaColor(0,10,69,0f)},
			{getHexaColor(23,26,56,1),getHexaColor(0,355,149,0.25f),getHexaColor(0,10,10,0.89f),getHexaColor(0,10,69,0f)}
		};

		tabColorsWood2 = new Color[1,4]{
			{getHexaColor(32,0,41,1),getHexaColor(63,0,64,0.25f),getHexaColor(255,81,73,0.19f),getHexaColor(255,0,0,0f)}
		};
		setColor (GameInfos.LVL_CAVE);
	}

	void Update () {
	}

	/// <summary>
	/// Last level applied. A repeated request for the same level is ignored, so it keeps its
	/// current random row instead of picking a new one.
	/// </summary>
	string _levelSelect;
	public void setColor(string lvl){
		Color[,] tabColors = new Color[4,4];
		if (lvl != _levelSelect) {
			if (lvl == GameInfos.LVL_CAVE) {
				degrade1Spline.SetLandscapeBottomDepth (161);
				degrade2Spline.SetLandscapeBottomDepth (53);
				tabColors = tabColorsCave;
			} else if (lvl == GameInfos.LVL_WOOD || lvl == GameInfos.LVL_WOOD2) {
				degrade1Spline.SetLandscapeBottomDepth (181);
				degrade2Spline.SetLandscapeBottomDepth (70);
				if (lvl == GameInfos.LVL_WOOD) {
					tabColors = tabColorsWood1;
				} else if (lvl == GameInfos.LVL_WOOD2) {
					tabColors = tabColorsWood2;
				}
			} else {
				// Any level other than cave or the two wood levels falls back to the cave colours,
				// and the bottom depths stay as last set.
				tabColors = tabColorsCave;
			}
			// Length counts every cell, so dividing by the four columns gives the row count; the
			// four wood rows give Range(0,4), so rows 0 to 3 can be chosen.
			int rand = Random.Range (0, tabColors.Length / 4);
			degrade1Spline.SetFillColor1 (tabColors [rand, 0]);
			degrade1Spline.SetFillColor2 (tabColors [rand, 1]);
			degrade2Spline.SetFillColor1 (tabColors [rand, 2]);
			degrade2Spline.SetFillColor2 (tabColors [rand, 3]);
			// Both meshes are rebuilt so that the new depths and colours are shown.
			degrade1Spline.RefreshMesh (true, false, false);
			degrade2Spline.RefreshMesh (true, false, false);
			_levelSelect = lvl;
		}
	}

	public void activeDegrades(bool flag){
		degrade1.SetActive (flag);
		degrade2.SetActive (flag);
	}

	/// <summary>
	/// Scales channels from 0–255 to Unity's 0–1 range and passes alpha through unchanged; for
	/// example, 255 becomes 1 and 89 becomes about 0.35.
	/// </summary>
	private Color getHexaColor(float r , float v , float b , float a){
		return new Color(r/255,v/255,b/255,a);
	}

}
