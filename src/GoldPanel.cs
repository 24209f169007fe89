/*
 * Shows and hides a coin-pack panel, playing its position and alpha tweens together. Prices are
 * read from the PlayerPrefs keys price1 to price3, which Store.savePriceRef writes, and they are
 * reapplied each time the panel opens. Each display call picks the description from the selected
 * language: English when it equals "EN", French for anything else.
 */
using UnityEngine;

public class GoldPanel : MonoBehaviour
{
    public TweenPosition tweenDisplay;
    public TweenAlpha tweenAlpha;

    public UILabel labelPrice1;
    public UILabel labelPrice2;
    public UILabel labelPrice3;
    public UILabel labelError;
    public UILabel descriptionLbl;

    public RandomLandscape mainScript;
    // Use this for initialization
    void Start()
    {
        labelError.gameObject.SetActive(false);
        mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();
    }

    public void setPrices()
    {
        labelPrice1.text = PlayerPrefs.GetString("price1");
        labelPrice2.text = PlayerPrefs.GetString("price2");
        labelPrice3.text = PlayerPrefs.GetString("price3");
    }
    public void displayConnectionPb()
    {
        labelError.gameObject.SetActive(true);
        labelError.text = "Please, check your connection";
    }
    public void displayOn()
    {
        print(labelPrice3.text.Replace("\n", " "));
        print(Application.systemLanguage.ToString());
        display(true);
        setPrices();
    }

    public void displayOff()
    {
        // The connection error label is hidden on close, so it stays hidden the next time the
        // panel opens until displayConnectionPb shows it again.
        labelError.gameObject.SetActive(false);
        display(false);
    }

    public void display(bool state)
    {
        if (mainScript.myLanguage.selectedLanguage == "EN")
        {
            descriptionLbl.text = "You haven't enough coins";
        }
        else{
            descriptionLbl.text = "Vous n'avez pas assez de pièces";
        }
        tweenDisplay.Play(state);
        tweenAlpha.Play(state);
    }
}
