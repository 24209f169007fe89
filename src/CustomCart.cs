/*
 * Data record for a cart: id, name, description, price and image index. createKart sets only id
 * and image.
 */
using UnityEngine;

public class CustomCart {
	public int _id;
	public string _name;
	public string _description;
	public int _price;
	public int _img;
	
	// Use this for initialization
	public CustomCart () {
		
	}
	
	private void Start () {		
	}
	
	private void createKart(int id, int img){
		_id = id;
		_img = img;
		
	}
	
}
