/*
 * Holds one catalogue item's state. The constructor fetches the language text keyed by the id's
 * digits and splits it on '@' into a name and a description. Both stay empty when the first part
 * is empty. Collectables load their owned count from PlayerPrefs under _idName.
 */
using UnityEngine;

public class StoreObject{

	public int _id;
	public string _name;
	public string _idName;
	public string _description;

	public bool _isBuy;
	public bool _isSelected;
	public bool _isCollectable;
	public int nbCollected;

	public string _type;
	public int _posImg;
	public int _price;


	public Language lang;
	public StoreObject(int id, string idName,int price,string type,int posImg,bool isBuy = false, bool isCollectable = false){

		lang = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>().myLanguage;
		_id = id;
		_idName = idName;

		_name = string.Empty;
		_description = string.Empty;

		string[] infos = lang.getText(id+string.Empty).Split('@')     ;

		if(infos[0]!= string.Empty){
			_name = infos[0];
			_description = infos[1];
		}

		_price = price;
		_type = type;
		_posImg = posImg;
		_isBuy = isBuy;
		_isCollectable = isCollectable;

		if(isCollectable){
			nbCollected =  PlayerPrefs.GetInt(_idName);
		}
	}

}
