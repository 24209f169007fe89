/*
 * Tracks the coin balance, the catalogue of karts, kids and bonuses, and which items are owned and
 * selected. Changes are saved through the main script's user info and preferences. Start sets up
 * the Soomla in-app store only when the parsed iOS major version is 7 or higher. It creates the
 * static handler and initializes the store once, then points the handler at this instance.
 * initAfterLoad must run after user info is loaded: it rebuilds the catalogue, shows the balance,
 * resolves selections and marks purchased items.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
    public RandomLandscape mainScript;
    public StoreList myStoreList;
    public UILabel moneyLabel;

    public StoreObject selectedKart;
    public StoreObject selectedKid;

    public Language lang;

    public GoldPanel goldPanel;

	public float IOSVersion;

    /// <summary>
    /// Static, so the handler is created and Soomla initialized only while it is still null, even
    /// if several Store instances start.
    /// </summary>
    private static Soomla.InAppEventHandler handler;
    /// <summary>
    /// Working copy of the balance; setMoney reloads it from user info, and buyElement and
    /// CreditPurchaseMoney write it back there.
    /// </summary>
    private int money = 1000;


    // Use this for initialization
    void Start()
    {
		IOSVersion = getIOSVersion ();
		if(IOSVersion >= 7){

	        if (handler == null)
	        {
	            handler = new Soomla.InAppEventHandler();
	       
	            Soomla.StoreController.Initialize(new Soomla.PanicTrainAssets());
	        }

	        handler.setStoreRef(this);
		}
		
        mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();
    }

   
    public void closeInApp()
    {

    }

	public float getIOSVersion(){
		float val = -1;
		// Example: "iPhone OS 7.1.2" becomes "7.1.2", is cut at the first dot to "7", and parses
		// to 7. Without a dot only the first character is parsed. When parsing fails, TryParse
		// sets val to 0, not -1, so the iOS 7 check fails.
		string system = SystemInfo.operatingSystem.Replace ("iPhone OS ", string.Empty);
		int dot = system.IndexOf('.');
		float.TryParse(dot > 0 ? system.Substring(0, dot) : system.Substring(0,1) , out val);
		return val;
	}
    /// <summary>
    /// A new StoreList recreates every StoreObject, so the owned flags are rebuilt from achatList
    /// on every call.
    /// </summary>
    public void initAfterLoad()
    {
        myStoreList = new StoreList();

        setMoney();

        getSelectedElements();

        if (mainScript.myUserInfos.achatList != null)
        {
            // Each purchased id is looked up in kids, then carts, then bonuses, stopping at the
            // first list that contains it, where findReference marks it bought; ids found in no
            // list are ignored.
            foreach (int ref1 in mainScript.myUserInfos.achatList)
            {
                if (!findReference(myStoreList.tabKids, ref1))
                {
                    if (!findReference(myStoreList.tabCarts, ref1))
                    {
                        findReference(myStoreList.tabBonus, ref1); ;
                    }
                }
            }
        }
    }

    public void savePriceRef(string price1, string price2, string price3)
    {
        // Line breaks are turned into spaces before saving, and the gold panel is refreshed at
        // once.
        PlayerPrefs.SetString("price1", price1.Replace("\n", " "));
        PlayerPrefs.SetString("price2", price2.Replace("\n", " "));
        PlayerPrefs.SetString("price3", price3.Replace("\n", " "));
        goldPanel.setPrices();
    }



    //Select elements;
    private void getSelectedElements()
    {

        // A stored reference of 0 means nothing has been chosen yet, so the first entry (id 100
        // for karts, 200 for kids) becomes the default and is written back to user info.
        if (mainScript.myUserInfos.selectKartRef == 0)
        {
            mainScript.myUserInfos.selectKartRef = myStoreList.tabCarts[0]._id;
        }
        selectedKart = setSelected(myStoreList.tabCarts, mainScript.myUserInfos.selectKartRef);

        if (mainScript.myUserInfos.selectKidRef == 0)
        {
            mainScript.myUserInfos.selectKidRef = myStoreList.tabKids[0]._id;
        }
        selectedKid = setSelected(myStoreList.tabKids, mainScript.myUserInfos.selectKidRef);



    }

    /// <summary>
    /// Flags every entry whose id matches as selected and clears all others; returns the last
    /// match, or null when none match, in which case nothing in the array stays selected.
    /// </summary>
    private StoreObject setSelected(StoreObject[] tabObject, int reference)
    {
        bool find = false;

        StoreObject res = null;
        for (int i = 0; i < tabObject.Length; i++)
        {
            if (tabObject[i]._id == reference)
            {
                find = true;
                tabObject[i]._isSelected = true;
                res = tabObject[i];
            }
            else
            {
                tabObject[i]._isSelected = false;
            }
        }
        return (res);

    }

    /// <summary>
    /// Stops at the first entry with a matching id, marks it bought, and returns whether one was
    /// found.
    /// </summary>
    private bool findReference(StoreObject[] tabObject, int reference)
    {
        int i = 0;
        bool find = false;
        while (!find && i < tabObject.Length)
        {
            if (tabObject[i]._id == reference)
            {
                find = true;
                tabObject[i]._isBuy = true;
            }
            i++;
        }
        return (find);

    }
    public void setMoney()
    {
        money = mainScript.myUserInfos.money;
        moneyLabel.text = money + "";
    }
    public void selectElement(StoreObject obj)
    {
        // An object whose type is neither KART nor KID changes no selection, but user info is
        // still saved.
        if (obj._type == MovingCage.KART)
        {
            selectedKart = setSelected(myStoreList.tabCarts, obj._id);
            mainScript.myUserInfos.selectKartRef = obj._id;
        }
        if (obj._type == MovingCage.KID)
        {
            selectedKid = setSelected(myStoreList.tabKids, obj._id);
            mainScript.myUserInfos.selectKidRef = obj._id;
        }

        mainScript.myPreferences.SaveInfos(mainScript.myUserInfos);

    }

    //achat in App



    public void CreditPurchaseMoney(int valPurchase)
    {
        print("O n credite depuis le store" + valPurchase);
        money += valPurchase;

        moneyLabel.text = money + "";

        mainScript.myUserInfos.money = money;
        mainScript.myPreferences.SaveInfos(mainScript.myUserInfos);
    }

    /// <summary>
    /// Returns false and changes nothing when the balance is below the price. For example, 1000
    /// coins and a price of 500 leave 500. setMoney then reloads that value from the user info that
    /// was just updated. Collectables add one to nbCollected and store the count under _idName;
    /// other items are marked bought and added to the purchase list.
    /// </summary>
    public bool buyElement(StoreObject selectedStoreObject)
    {
        bool res = false;
        if (money >= selectedStoreObject._price)
        {
            res = true;
            money = money - selectedStoreObject._price;
            mainScript.myUserInfos.money = money;

            setMoney();

            if (selectedStoreObject._isCollectable)
            {
                selectedStoreObject.nbCollected++;
                PlayerPrefs.SetInt(selectedStoreObject._idName, selectedStoreObject.nbCollected);

                mainScript.myPreferences.SaveInfos(mainScript.myUserInfos);
            }
            else
            {
                selectedStoreObject._isBuy = true;
                mainScript.myUserInfos.addAchat(selectedStoreObject._id);
                mainScript.myPreferences.SaveInfos(mainScript.myUserInfos);


            }
        }
        return (res);
    }

    /// <summary>
    /// Maps a pack name to its Soomla item id; any other name buys nothing.
    /// </summary>
    private void buyPack(string pack)
    {
        if (pack == "firstPack")
        {
            Soomla.StoreInventory.BuyItem("com.TorteVex.PanicTrain.firstPack_money");

        }

        if (pack == "secondPack")
        {
            Soomla.StoreInventory.BuyItem("com.TorteVex.PanicTrain.secondPack_money");

        }

        if (pack == "thirdPack")
        {
            Soomla.StoreInventory.BuyItem("com.TorteVex.PanicTrain.thirdPack_money");
        }

    }

     

    /// <summary>
    /// Sets the same noAds key that BatchGestion.unlockOffer sets.
    /// </summary>
    public void unlockAds()
    {
        PlayerPrefs.SetInt("noAds", 1);
    }

    void Update()
    {

    }
 
}
