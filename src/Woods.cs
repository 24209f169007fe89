/*
 * Two wood color tables with four colors per row. They stay null until initColors runs, since the
 * constructor does not fill them.
 */
using UnityEngine;

public class Woods  {

	private Color[,] tabColorsWood1;
	private Color[,] tabColorsWood2;
	
	// Use this for initialization
	public Woods () {
	}
	
	public void initColors() {
		tabColorsWood1 = new Color[,]{
			{getHexaColor(23, 26, 56, 1),getHexaColor(0, 21, 49, 0.25f),getHexaColor(0, 255, 234, 0.89f),getHexaColor(0, 12, 69, 0)},
			{getHexaColor(23, 26, 56, 1),getHexaColor(0, 21, 49, 0.25f),getHexaColor(0, 10, 10, 0.89f),getHexaColor(0, 10, 69, 0)}
		};
		
		tabColorsWood2 = new Color[,]{
			{getHexaColor(32, 0, 41, 1),getHexaColor(63, 0, 64, 0.25f),getHexaColor(255, 81, 73, 0.19f),getHexaColor(255, 0, 0, 0f)}
		};
	
	}

	
	
	/// <summary>
	/// Divides red, green and blue by 255 into Unity's 0–1 range and passes alpha unchanged: 255
	/// becomes 1.0.
	/// </summary>
	private Color getHexaColor(float r, float v , float b, float a ) {
		return new Color(r/255,v/255,b/255,a);
	}
}
