/*
 * Builds the fixed catalogue in its constructor: nine karts, five kids and three bonuses, each a
 * StoreObject with an id, key name, price, type and image index. Kart 100 and kid 200 start owned,
 * the bonuses are collectables, and each category's ids start at a different hundred.
 */
using UnityEngine;

public class StoreList
{

    public StoreObject[] tabCarts;
    public StoreObject[] tabKids;
    public StoreObject[] tabBonus;

    public StoreList()
    {
        initCarts();

    }

    void Start()
    {

    }

    private void initCarts()
    {
        // Each StoreObject constructor looks up RandomLandscape and its language texts, so a
        // StoreList can only be built while that object exists in the scene.
        tabCarts = new StoreObject[]{
			new StoreObject(100, CartControl.CART_SIMPLE, 500,MovingCage.KART,0,true),
			new StoreObject(101, CartControl.CART_ENERGIE, 2000,MovingCage.KART,1),
			new StoreObject(102, CartControl.CART_ZOMBIE, 4000,MovingCage.KART,2),
			new StoreObject(103, CartControl.CART_MAGIC, 6000,MovingCage.KART,3),
			new StoreObject(104, CartControl.CART_BUBBLE, 4000,MovingCage.KART,4),
			new StoreObject(105, CartControl.CART_FIRE, 4000,MovingCage.KART,5),
			new StoreObject(106, CartControl.CART_ROBOT, 4000,MovingCage.KART,6),
			new StoreObject(107, CartControl.CART_FLY, 12000,MovingCage.KART,7),
			new StoreObject(108, CartControl.CART_GOLD, 30000,MovingCage.KART,8),
		};

        tabKids = new StoreObject[]{
			new StoreObject(200, "Roux", 100,MovingCage.KID,0,true),
			new StoreObject(201, "Blonde", 100,MovingCage.KID,1),
			new StoreObject(202, "Blonde", 100,MovingCage.KID,2),
			new StoreObject(203, "Blonde", 100,MovingCage.KID,3),
			new StoreObject(204, "Blonde", 100,MovingCage.KID,4),
		};

        tabBonus = new StoreObject[]{
			new StoreObject(300, BonusObjects.BONUS_AVANCE, 500,   MovingCage.BONUS,0,false,true),
			new StoreObject(301, BonusObjects.BONUS_RESPAWN, 1000, MovingCage.BONUS,1,false,true),
			new StoreObject(302, BonusObjects.BONUS_PROTECTION, 500, MovingCage.BONUS,2,false,true),
		};

    }
}
