/*
 * Holds cart name constants, a particle effect and a sprite index. The constructor leaves both
 * fields at their defaults.
 */
using UnityEngine;

public class CartCustom{

    public static string CART_BUBBLE = "cart_bubble";
	public static string CART_SIMPLE = "cart_simple";
	public static string CART_MUMMY = "cart_mummy";
	public static string CART_MONSTER = "cart_monster";
	public static string CART_FUTURE = "cart_future";

    public ParticleSystem _particleEffect;
    public int _posSprite;
    public CartCustom(string cartName)
    {
		
    }


	void Update () {
	
	}
}
