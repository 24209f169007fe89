/*
 * One stats row: setInfos writes the description and the value into its two labels.
 */
using UnityEngine;

public class ItemStat : MonoBehaviour {

	public UILabel lbl_description;
	public UILabel lbl_value;
	// Use this for initialization
	void Start () {
	
	}

	public void setInfos (string desc, string val) {
		lbl_description.text = desc;
		lbl_value.text = val;

	}

}
