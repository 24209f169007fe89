/*
 * Builds the stats list. For each of six user statistics it adds a row pairing a localized label
 * with a formatted value. Each label is looked up as selectedLanguage plus a key suffix. Call
 * activate after the rows exist so the grid lays them out. Each setItems call adds six more rows.
 */
using UnityEngine;

public class StatsMenu : MonoBehaviour {

    public GameObject grid;
    public GameObject itemStat;

    public RandomLandscape mainScript;

    private void Start() {
       
    }

    public void setItems() {
        Language myLang = mainScript.myLanguage;
        UserInfos myUserInfo = mainScript.myUserInfos;
        addItem(myLang.statsDic[myLang.selectedLanguage+"_totalTime"], convertTime(myUserInfo.spentTime));
        addItem(myLang.statsDic[myLang.selectedLanguage + "_bestDistance"], myUserInfo.bestDistance + "m");
        addItem(myLang.statsDic[myLang.selectedLanguage + "_bestScore"], myUserInfo.bestScore + "");
        addItem(myLang.statsDic[myLang.selectedLanguage + "_totalMoney"], myUserInfo.money + "");
        addItem(myLang.statsDic[myLang.selectedLanguage + "_totalDistance"], myUserInfo.totalDistance + "m");
        addItem(myLang.statsDic[myLang.selectedLanguage + "_nbGamePlayed"], myUserInfo.nbGamePlayed + "");

    }

    public void addItem(string description, string value) {
        GameObject go = NGUITools.AddChild(grid, itemStat);
        ItemStat itemScript = go.GetComponent<ItemStat>();
        itemScript.setInfos(description, value);
        
    }

    /// <summary>
    /// Formats seconds as hours and minutes and drops the remaining seconds: 3725 is 1 h with 125 s
    /// left, which is 2 m, giving "01h 02m". Hours of 100 or more print without padding.
    /// </summary>
    public string convertTime(float time) {
        string displayTime = string.Empty;
        int hour = Mathf.FloorToInt(time / 3600);
        int minute = Mathf.FloorToInt((time - hour * 3600) / 60);

        if (hour < 10) {
            displayTime += "0";
        }
        displayTime += hour;

        displayTime += "h ";
        if (minute < 10)
        {
            displayTime += "0";
        }
        displayTime += minute;
        displayTime += "m";

        return displayTime;
    }

    public void activate() {
        UIGrid g = grid.GetComponentInChildren<UIGrid>();
        g.Reposition();
    }
}
