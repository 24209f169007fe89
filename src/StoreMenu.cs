/*
 * Runs one scrollable store row as a recycling carousel. Start picks the object list by type, adds
 * one grid cell per object, and creates up to six physics cages jointed to kidPanel, each showing
 * one object. Update turns kidPanel's x position into the index of the centred cell and highlights
 * the cage in slot index mod maxByScreen. When that index changes, moveEnd or moveBegin move cages
 * from one end to the other, rejoining each to a new cell and object. posFirst is the first object
 * shown and posItem is the slot holding it, used as a ring.
 */
using UnityEngine;

public class StoreMenu : MonoBehaviour {

    private StoreObject[] tabObjects;

    private GameObject[] tabNGUIElements;    


    public float cellWidth;
    public float zPositionCage;

 

    private GameObject[] tabTest;

    public GameObject grid;
    public GameObject itemKid;
    public GameObject cage;    
    public GameObject cages;
    public MovingCage[] tabMoveElements;
    public string type;

    public StoreButtons navButtons;
    private int focusCage;
    public StoreObject selectedObject;

    private GameObject DisplayedPanel;

    public GameObject kidPanel;
    public RandomLandscape MainScript;
    public GameObject ItemStore;
    public UIPanel thisPanel;
    private int nbItems;
    public int posItem;
    public int posFirst;

    private int maxByScreen = 6;

    public GameObject testCube;

    // Use this for initialization

    void Start() {
        // Any type other than kid, kart or bonus leaves tabObjects null, so the next line throws.
        if (type == "kid")
        {
            tabObjects = MainScript.myStore.myStoreList.tabKids;
        }
        else if (type == "kart")
        {
            tabObjects = MainScript.myStore.myStoreList.tabCarts;

        }
        else if (type == "bonus")
        {
            tabObjects = MainScript.myStore.myStoreList.tabBonus;

        }
        tabNGUIElements = new GameObject[tabObjects.Length];
        tabTest = new GameObject[tabObjects.Length];

        // With fewer than six objects there is one cage per object.
        if (maxByScreen > tabObjects.Length)
        {
            maxByScreen = tabObjects.Length;
        }

        tabMoveElements = new MovingCage[maxByScreen];

        cages = new GameObject("Cages");
        cages.transform.parent = this.transform;
        cages.transform.localPosition = new Vector3(0, 0, zPositionCage);
        cages.transform.localScale = new Vector3(1, 1, 1);

        for (int i = 0; i < tabObjects.Length; i++)
        {
            GameObject go = NGUITools.AddChild(grid, itemKid);
            go.name = i + "";

            tabNGUIElements[i] = go;

            nbItems++;
           
        }

          for (int i = 0; i < maxByScreen; i++)
        {
            GameObject go = Instantiate(cage, Vector3.zero, Quaternion.identity) as GameObject;
            go.SetActive(false);
            Rigidbody myRigid = go.rigidbody;
            // The body is kinematic while it is positioned and jointed, and becomes dynamic again
            // afterwards.
            myRigid.rigidbody.isKinematic = true;

            float zPosition = 0;
            // Even-indexed cages get a local z of 60 and odd ones 0.
            if(i % 2 == 0){
                zPosition = 60;
            }
            go.transform.parent = cages.transform;

            go.transform.localPosition = new Vector3(i * cellWidth, 0, zPosition);


            // At first every cage is joined to kidPanel; moveBegin and moveEnd later rejoin moved
            // cages to grid cells.
            myRigid.GetComponent<FixedJoint>().connectedBody = kidPanel.rigidbody;

            go.SetActive(true);
            myRigid.rigidbody.isKinematic = false;

            
            tabMoveElements[i] = go.GetComponent<MovingCage>();

            tabMoveElements[i].type = type;

            setCage(tabMoveElements[i], tabObjects[i]);
            go.name = i + "";

        }

        UIGrid g = grid.GetComponent<UIGrid>();
        g.repositionNow = true; 

        
    }

    /// <summary>
    /// Scrolls toward the start. The cage in the slot before posItem holds the last shown object;
    /// wrapping from 0 to maxByScreen-1, it moves to the cell before posFirst and takes that
    /// object. Example with six cages, posFirst 3 and posItem 3: slot 2 moves to cell 2, then
    /// posFirst and posItem both become 2.
    /// </summary>
    void moveBegin() {
        if (posFirst > 0)
        {
            int positionPath;
            
            if (posItem == 0)
            {
                positionPath = maxByScreen-1;
            }
            else
            {
                positionPath = posItem - 1;
            }

            MovingCage mC = tabMoveElements[positionPath];
            GameObject cG = tabNGUIElements[posFirst-1];


            mC.rigidbody.isKinematic = true;
            mC.transform.position = new Vector3(cG.transform.position.x, mC.transform.position.y, mC.transform.position.z);
            FixedJoint fj = mC.GetComponent<FixedJoint>();

            fj.connectedBody = cG.rigidbody;
            mC.rigidbody.isKinematic = false;

            setCage(mC, tabObjects[posFirst-1]);

            posFirst--;

            posItem--;

            if (posItem < 0)
            {
                posItem = maxByScreen-1;
            }
        }
        else {
            posFirst = 0;
        }

    }

    /// <summary>
    /// Scrolls toward the end, only while objects remain past the window. The cage at posItem,
    /// which holds posFirst, moves to cell posFirst+maxByScreen. Example with 10 objects, posFirst
    /// 0 and posItem 0: slot 0 takes object 6, then posFirst and posItem both become 1.
    /// </summary>
    void moveEnd() {

        

        if (posFirst + maxByScreen < nbItems)
        {

            MovingCage mC = tabMoveElements[posItem];
            GameObject cG = tabNGUIElements[posFirst + maxByScreen];
            mC.rigidbody.isKinematic = true;
            mC.transform.position = new Vector3(cG.transform.position.x, mC.transform.position.y, mC.transform.position.z);
            FixedJoint fj = mC.GetComponent<FixedJoint>();

            fj.connectedBody = cG.rigidbody;
            mC.rigidbody.isKinematic = false;

            setCage(mC, tabObjects[posFirst+maxByScreen]);

            posFirst++;

            posItem++;

            if (posItem >= maxByScreen)
            {
                posItem = 0;
            }

        }

    }

    void setCage(MovingCage cage, StoreObject storeInfos) {
        cage.setInfos(storeInfos);
    }

    // Update is called once per frame
    void Update() {
        // Index of the cell under the centre: with cellWidth 100 and kidPanel at x -250, (250 +
        // 50) / 100 gives 3. The cast truncates, and negative results are clamped to 0 below.
        float percentPos = -(kidPanel.transform.localPosition.x - cellWidth*0.5f) / cellWidth;


        int posObject = (int)percentPos;

        if (posObject < 0) {
            posObject = 0;
        }

        for(int i = 0; i < maxByScreen ; i ++){

            // The cage for cell n is taken to be slot n mod maxByScreen.
            if (i == (posObject %maxByScreen))
            {
                tabMoveElements[i].selectCage();
            }
            else
            {
                tabMoveElements[i].unselectCage();
            }

           
        }

        // Acts only when the index changes and still points at an existing object.
        if (focusCage != posObject && posObject < nbItems )
        {

       
            int nbToMove = focusCage - posObject;

            if (nbToMove < 0 )
            {
                nbToMove = -nbToMove;
                for (int j = 0; j < nbToMove; j++)
                {
                    // Forward steps recycle only once the old focus plus the step exceeds 2, and
                    // backward steps only while the old focus minus the step is below nbItems - 3.
                    // Example: moving focus from 1 to 4 runs j = 0, 1, 2, and only j = 2 calls
                    // moveEnd.
                    if (focusCage + j > 2) moveEnd();
                }

            }
            else {
                for (int j = 0; j < nbToMove; j++)
                {
                    if (focusCage - j < nbItems - 3) moveBegin();
                }
            }
            focusCage = posObject;

            // The selected object is read from the cage, so this relies on the slot for posObject
            // mod maxByScreen holding that object.
            selectedObject = tabMoveElements[posObject % maxByScreen].storeObject;
            navButtons.setFocusElement(selectedObject);
        }

	}

    void activeStore(string store) {
        print("testtttt");
        if (store == "cartStore")
        {
            cages.SetActive(true);
        }
    }

    public void buyFocusCage()
    {
        // Uses the same cell-to-slot mapping as Update.
        tabMoveElements[focusCage % maxByScreen].buyCage();
    }


    void showEvent()
    {
        // Below y -200, focusCage is set to -1 so the next Update refocuses even at index 0;
        // otherwise the panel deactivates.
        if (transform.localPosition.y < -200)
        {
            focusCage = -1;


        }
        else
        {
            gameObject.SetActive(false);
        }


    }

    void desactivePanel(GameObject pan)
    {

    }

    void cageClick() {

    }


}
