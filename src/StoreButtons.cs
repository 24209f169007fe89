/*
 * Controls the store screen's tabs, its info text and its buy and select buttons. onClick switches
 * among three store panels and highlights the matching tab. StoreMenu calls setFocusElement, which
 * chooses the button and icon state from the object's flags. buyClick asks Store to buy: on
 * success it refreshes the focus and, for non-collectables, tells the open StoreMenu to mark its
 * focused cage as bought; on failure it shows the gold panel.
 */
using UnityEngine;

public class StoreButtons : MonoBehaviour {

    /// <summary>
    /// Null until a tab is opened with onClick, so hideStore does nothing before then, and a
    /// non-collectable purchase needs it set.
    /// </summary>
    private TweenPosition selectedStoreTween;

    
    public TweenPosition store1, store2, store3;

    public TweenPosition kidBtn, kartBtn, bonusBtn;

    public GameObject key, cadenas, check, nbObjects;

    public GoldPanel goldPanel;

    public TweenScale buyButton, selectButton; 

    public UILabel UITitre, UIDescription;
    public Store myStore;

    public StoreObject selectedElement;

	// Use this for initialization
	void Start () {
        buyButton.Play(false);
        selectButton.Play(false);

        NGUITools.SetActive(store1.transform.gameObject, false);
        NGUITools.SetActive(store2.transform.gameObject, false);
        NGUITools.SetActive(store3.transform.gameObject, false);

        setInfos("", "");

	}

    void displayStore() {
    
    }

    void hideStore(string param) {
        if (selectedStoreTween != null)
        {
            selectedStoreTween.Play(false);
            goldPanel.display(false);
        }

    }

    public void setFocusElement(StoreObject obj) {

        selectedElement = obj;
        setInfos(obj._name, obj._description);

        // The checks run in order with collectable first, so a collectable always shows the buy
        // button and its count, whatever its other flags are.
        if (obj._isCollectable)
        {
            setStateButton(MovingCage.STATE_BUY);
            key.SetActive(false);
            check.SetActive(false);
            cadenas.SetActive(false);
            nbObjects.SetActive(true);

            nbObjects.GetComponent<UILabel>().text = obj.nbCollected + "";
        }
        else if (obj._isSelected)
        {
            setStateButton(MovingCage.STATE_SELECTED);
            key.SetActive(false);
           
            check.SetActive(true);
            cadenas.SetActive(false);
            nbObjects.SetActive(false);
        }
        else if (obj._isBuy)
        {
            setStateButton(MovingCage.STATE_UNSELECTED);
            key.SetActive(true);
            cadenas.SetActive(false);
            check.SetActive(false);
            nbObjects.SetActive(false);

        }
        else if (!obj._isBuy)
        {
            setStateButton(MovingCage.STATE_BUY);
            key.SetActive(false);
            cadenas.SetActive(true);
            check.SetActive(false);
            nbObjects.SetActive(false);
        }
    }

    public void setInfos(string titre, string description) {
        UITitre.text = titre;

        UIDescription.text = description;
    }

    /// <summary>
    /// There are three outcomes: the buy button, the select button, or neither for any other string
    /// such as STATE_SELECTED or "close".
    /// </summary>
    public void setStateButton(string state) {

        if (state == MovingCage.STATE_BUY)
        {
            buyButton.Play(true);
            selectButton.Play(false);
        }
        else if (state == MovingCage.STATE_UNSELECTED)
        {
            buyButton.Play(false);
            selectButton.Play(true);
        }
        else {
            buyButton.Play(false);
            selectButton.Play(false);
        }
    }

    public void selectObject() {

        // Refocusing reruns the state choice on the same object after the Store call.
        myStore.selectElement(selectedElement);
        selectButton.Play(false);
        setFocusElement(selectedElement);
    }

    public void buyClick()
    {
        bool buyIsOk = myStore.buyElement(selectedElement);

        if (buyIsOk)
        {
            if (selectedElement._isCollectable)
            {
                setFocusElement(selectedElement);
            }
            else {
                buyButton.Play(false);
                selectButton.Play(true);
                // The open panel's GameObject must carry a StoreMenu.
                selectedStoreTween.transform.gameObject.GetComponent<StoreMenu>().buyFocusCage();
                setFocusElement(selectedElement);
            }
        }
        else {
            goldPanel.display(true);
        }
    }

    /// <summary>
    /// The string picks the panel: store2 lights bonusBtn and store3 lights kartBtn. Any other
    /// string leaves tP null, so tP.Play throws.
    /// </summary>
    void onClick(string store)
    {

        TweenPosition tP = null;
        if (store == "store1")
        {
            tP = store1;
            kidBtn.Play(true);
            kartBtn.Play(false);
            bonusBtn.Play(false);
        }
        else if (store == "store2")
        {
            tP = store2;
            kidBtn.Play(false);
            kartBtn.Play(false);
            bonusBtn.Play(true);
        }
        else if (store == "store3")
        {
            tP = store3;
            kidBtn.Play(false);
            kartBtn.Play(true);
            bonusBtn.Play(false);
        }

        if (selectedStoreTween != null)
        {
            // Switching to a different panel hides both buttons; reopening the same panel keeps
            // them, though its tween is played back and then forward.
            if (tP != selectedStoreTween)
            {
                setStateButton("close");
            }
            selectedStoreTween.Play(false);
        }

        tP.Play(true);

        NGUITools.SetActive(tP.transform.gameObject, true);
        selectedStoreTween = tP;
    }


}
