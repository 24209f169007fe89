/*
 * Drives a life gauge whose moveBar x scale refills by a small step each physics tick, up to the
 * width of fullBar. Hits and gains change it through one-second iTween scales. A full gauge turns
 * on the x2 badge, and while x2 is on a second bar fills; once that bar is full the badge switches
 * to X3 until a loss resets it. FixedUpdate also reads the rendered scale to show the monster
 * below half life. Nothing changes with hits, setPrct or refill until active() has been called.
 */
using UnityEngine;

public class LifeBar : MonoBehaviour {


    public x2Icon myIcon;
    public GameObject bonusBar;
    public GameObject moveBar;
    public GameObject fullBar;
    public GameObject iconBonus;
    public float fullSize;
    public float actualSize;
    public float actualBonusSize;
    public float prctLife;
    public MonsterEnd monster;
    bool isActive;

    public bool isX2;
    public bool isX3;


    public float prctBonusKart;

    // Use this for initialization
    void Start() {
        isActive = false;
        iconBonus.SetActive(false);
        // fullSize comes from the full bar's own scale, so every size here is in the same local x
        // units as that bar.
        fullSize = fullBar.transform.localScale.x;
        initBar(0.5f);
    }

    public void initBar(float prct) {
        moveBar.transform.localScale = fullBar.transform.localScale;
        actualSize = fullSize * prct;
        prctLife = 1f * prct;
        moveBar.transform.localScale = new Vector3(actualSize, moveBar.transform.localScale.y, moveBar.transform.localScale.z);
        // The bonus bar restarts at 0.1, the same floor that viderBonusBar returns it to.
        actualBonusSize = 0.1f;
        bonusBar.transform.localScale = new Vector3(0.1f, moveBar.transform.localScale.y, moveBar.transform.localScale.z);
    }

    public void setIconBonus(string bonusName) {
        iconBonus.SetActive(true);
        iconBonus.GetComponent<IconMegabonus>().setBonus(bonusName);
    }

    public void active() {
        isActive = true;
    }

    public void setPrct(float prct) {
        if (isActive) {
            actualSize = fullSize * prct;
            iTween.ScaleTo(moveBar, iTween.Hash("x", actualSize, "time", 1.0f));

        }
    }

    public void vider() {
        actualSize = 0;
        viderBonusBar();
        

    }

    /// <summary>
    /// A negative value makes removePrct add: -0.3 raises actualSize by 0.3 × fullSize, capped at
    /// fullSize.
    /// </summary>
    public void removeSaw() {
        removePrct(-0.3f);
    }
    public void setBonusX2(bool state) {
        isX2 = state;
        myIcon.setActive(state);
    }

    /// <summary>
    /// A positive prct shrinks the bar and resets the bonus bar; a negative prct grows it and,
    /// while x2 is on, grows the bonus bar by the same amount. Example: fullSize 10, actualSize 6,
    /// prct 0.2 gives 4.
    /// </summary>
    public void removePrct(float prct) {

        if (isActive) {
            actualSize -= fullSize * prct;
            if (actualSize < 0) {
                actualSize = 0;
            }
            if (actualSize > fullSize) {
                actualSize = fullSize;
            }
            iTween.ScaleTo(moveBar, iTween.Hash("x", actualSize, "time", 1.0f));
            if (prct > 0)
            {
                viderBonusBar();
            }
            else if (isX2)
            {
                actualBonusSize -= fullSize * prct;
                if (actualBonusSize > fullSize)
                {
                    actualBonusSize = fullSize;
                }
                iTween.ScaleTo(bonusBar, iTween.Hash("x", actualBonusSize, "time", 1.0f));
           }
        }
    }

    /// <summary>
    /// Clears isX3 so bonus growth can resume, and only tweens the bar if it is above its 0.1
    /// floor.
    /// </summary>
    void viderBonusBar() {
        isX3 = false;
        if (actualBonusSize > 0.1f) {
            actualBonusSize = 0.1f;
            iTween.ScaleTo(bonusBar, iTween.Hash("x", 0.1f, "time", 1.0f));
        }

    }

    void FixedUpdate() {
        if (isActive) {
            // prctLife is read from the live scale, so while a scale tween runs it lags behind
            // actualSize.
            prctLife = moveBar.transform.localScale.x / fullSize;
            if (prctLife < 0.5f) {
                monster.display();
            } else {
                monster.hide();
            }
            // Refill step per tick: prctBonusKart 0 gives 0.1 and prctBonusKart 1 gives 0.2.
            float pasX = 0.1f + 0.1f*prctBonusKart;
            if (actualSize < fullSize) {
                // The whole step is added, so actualSize can end up to one step above fullSize,
                // which still counts as full below.
                actualSize += pasX;

                moveBar.transform.localScale = new Vector3(actualSize, moveBar.transform.localScale.y, moveBar.transform.localScale.z);
                
            }
            
            // The x2 state follows fullness on every tick; falling below full turns it off, and
            // the icon's setActive(false) also puts its label back to X2.
            if (actualSize >= fullSize && !isX2) {
                setBonusX2(true);
            } else if (actualSize < fullSize && isX2) {
                setBonusX2(false);
            }
            if(isX2 && !isX3){
                if(actualBonusSize < fullSize){
                    actualBonusSize += pasX;
                    bonusBar.transform.localScale = new Vector3(actualBonusSize, moveBar.transform.localScale.y, moveBar.transform.localScale.z);
                }else{
                    // isX3 stops further bonus growth until viderBonusBar clears it.
                    isX3 = true;
                    myIcon.setX3(true);
                }
            }
        }

    }
}
