/*
 * Runs a side-scrolling rail run. A fixed ring of Bande objects is recycled from behind the camera
 * to the front, and each recycle asks GameSequence for the next pattern and places platforms,
 * holes, doors, bonuses, enemies and traps on the newest band. The other bands take their heights
 * from a curve that the player bends with a vertical touch drag. Start builds the object pools and
 * a parked cart; launch then switches to the game phase, either as a tutorial or with missions and
 * the life bar. Each unpaused frame, updateGame eases speed and boost, moves the cart and the
 * parallax layers, recycles decor and bands, and during the game phase polls touches, so that
 * releasing a downward bend makes the cart jump. Distance, score and difficulty advance as bands
 * recycle, endGame saves the results, and reloadScene restarts the scene, with the static isReplay
 * flag skipping the menu.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Random = UnityEngine.Random;

public class RandomLandscape : MonoBehaviour {
    #region public vars
    /// <summary>
    /// Static, so it survives the scene reload done by reloadScene. restart sets it, and the next
    /// Start reads it to skip the menu, then clears it.
    /// </summary>
    public static bool isReplay;
	public int difficulty = 1;
    public GameObject myInterface;
    public GameObject myGameInterface;
    public Traps myTraps;
    public GameObject customSpline;
    public CustomBezier myCurve;

    public Camera cam;
    public GameObject cart;
    public CartControl scriptCart;
    public Library scriptLibrary;

    public GameObject Enemy;
    public GameObject Porte;
    private GameObject Bandes;
    public GameObject Bonus;
    public GameObject Wheel;
    public GameObject Colonne;
    public GameObject Platform;
    public Degrades degrades;
    public GameObject BandeObject;
    public GameObject PlatformObject;
    public GameObject Laser;
    


    /// <summary>
    /// Spacing between neighbouring bands along x. Band number k of the run sits at k * bandeWidth,
    /// so posBande 50 lands at x 650.
    /// </summary>
    public float bandeWidth = 13;
    /// <summary>
    /// How far, in world units, the rearmost band may trail the camera x before replaceBandes moves
    /// it to the front.
    /// </summary>
    private float offScreenLimit = 200;

    public int posCran = 0;

    //*******************
    private int t = 0;

    #endregion
    #region private vars
	/// <summary>
	/// Size of tabBandes. Only nbBandes - 1 bands are created, and after each recycle the last two
	/// slots hold the same band, so loops over distinct bands stop at nbBandes - 1.
	/// </summary>
	public static int nbBandes = 49; 

    private int nbToHole = 0;
    private int nbToPlatform1= 0;
    private int nbToPlatform2 = 0;
    public int cranSize = 5;
    /// <summary>
    /// Countdown of recycles that still recolor their band for levelSelected. setDecor sets it to
    /// nbBandes, so the next 50 recycled bands (values 49 down to 0) change color.
    /// </summary>
    private int nbToChangeCol = 0;

    /// <summary>
    /// Bands ordered by x with the rearmost in slot 0; replaceBandes keeps that order by rotating
    /// the array. Other methods read fixed slots: 9 to 11, 20 and nbBandes - 1.
    /// </summary>
    private GameObject[] tabBandes = new GameObject[nbBandes];

    public House house;
    public House houseInstance;

    public MegaBonus Megabonus;
    private MegaBonus MegabonusInstance;

    public string levelSelected;

    private int levelPosition;

    /// <summary>
    /// Target speed that currentSpeed eases toward each frame.
    /// </summary>
    private float speed = 1;
    /// <summary>
    /// World x at which the current house level ends.
    /// </summary>
    private float endLevel;

    public float multiSpline = 1;

    /// <summary>
    /// currentSpeed + currentBoost is the x step the cart actually takes each frame; updateGame
    /// moves both toward speed and boost.
    /// </summary>
    public float currentSpeed = 0;
    public float boost = 0;
    public float currentBoost = 0;

    private float multiplyFrames = 1;

    #endregion

    /// <summary>
    /// Curve point sampled every frame. Its y is the rail bend, negative when dragged down, and on
    /// release it sets the jump strength.
    /// </summary>
    public Vector3 middlePoint;
    public GameObject Door;

    public bool isTouch = false;
    public float firstTouchY = 0;
    /// <summary>
    /// Touch y in pixels at finger down. Drags are measured from it as a fraction of Screen.height.
    /// </summary>
    private float initMouseY = 0;
    public float bounceValue = 0;

    /// <summary>
    /// Largest bend getValEase can return for a drag. It also scales the creak sound, which gets
    /// middlePoint.y divided by it.
    /// </summary>
    private float maxEase = 40;

    private int nbPlatforms1 = 50;
    private int nbPlatforms2 = 50;
    private int nbColonnes = 5;

    /// <summary>
    /// Number of bands laid down so far. It gives the x of the next band and drives the
    /// modulo-paced spawns in nextBande.
    /// </summary>
    private int posBande = 0;
    /// <summary>
    /// Recycles since the last setDecor. nextBande fires level events when it reaches 20 and 50.
    /// </summary>
    private int posBandeNewDecor = 0;

    private int nbEnemies = 6;
    private int nbBonus = 30;
    private int nbBgItems = 5;
    private int nbFpItems = 3;
    private int nbTrees = 20;

    /// <summary>
    /// Next x for each decor row. colonnes1 steps by 116; colonnes2 steps by 116 at startup and by
    /// 200 in displayDecor; colonnes3, the wheels, steps by 200.
    /// </summary>
    public float posColonne = 0;
    public float posColonne2 = 100;
    public float posColonne3 = 50;

    public BeginObject platforms1;
    public BeginObject platforms2;
    public BeginObject doors;
    public BeginObject colonnes2;
    public BeginObject colonnes1;
    public BeginObject colonnes3;

    private BeginObject enemies;
    private BeginObject items;
    private BeginObject backgroundItems;
    private BeginObject firstPlanItems;
    private BeginObject trees;
    public BeginObject carts;

	/// <summary>
	/// Compared with the GameInfos phase constants. Only PHASE_GAME enables touch polling,
	/// distance, the speed ramp and distance scoring.
	/// </summary>
	public string phase = "intro";
	public bool isPause = false;
    public int nbBonusGet = 0;
    public int nbObstacleGet = 0;

    /// <summary>
    /// Clamped to 0..10 by setMonsterState. Only values below 3 are passed on to Monster.
    /// </summary>
    public int monsterState = 2;

	/// <summary>
	/// While true, nextBande takes intro patterns instead of game patterns. It is cleared when
	/// distance reaches 5.
	/// </summary>
	private bool noObjects = true;

    public float tweenVal = 0;
    public float essaiTween = 0;

	public bool jumpTouch = false;

	private CustomElasticTween myTween;

    public GameObject zeroPlan;
    public GameObject firstPlan;
    public GameObject middlePlan;
    public GameObject secondPlan;
    public GameObject thirdPlan;
    public GameObject magicalEffect;
    public ParticleSystem leavesEffect;
    public GameObject particulesCont;
    public BeginObject particules;

    public GameSequence mySequence;
    public GamePreferences myPreferences;
    public Store myStore;
    public UserInfos myUserInfos;
    public SessionStats mySessionStats;
    public MissionsList myMissions;
    public SpecialState mySpecialState;
    public Language myLanguage;
    public  SoundGestion mySounds;
    public PopUpPanel myPopUp;
   
    public Tuto myTuto;
    public GameObject tutoHand;
    public CustomCheckbox tutoCheckB;

    public BonusBox myBonusBox;
    public bool boxUsedInAGame = false;

    /// <summary>
    /// When positive, holes get a ghost platform instead of doors. The value 2 is reset by the next
    /// hole-exit pattern, which also turns the cart's bridge off.
    /// </summary>
    public int flagBridge = 0;

    public LifeBar myLifeBar;

    public int pressedTime;//temps en frame que le joueur a laisse enfonce son doigt
    public bool isTuto;

    public bool blockJump;

    public Woods myWoods;
    public GameObject ghostWall;

    public GameObject poolObject;

    public GameObject topSpline;
    public GameObject bottomSpline;

    public GameObject bestDistanceSign;

    private int testFrame = 0;

    public GameObject CellEffect;
    public SmokeEnd Monster;
	
	public UILabel labelScore;
	public UILabel labelMoney;
	public EndGamePanel myEndPanel;
    /// <summary>
    /// Grows by one every two recycled bands, only in a non-tutorial game. It drives difficulty,
    /// decor changes, rocket traps and score.
    /// </summary>
    public float distance;
    /// <summary>
    /// Counts addToScore calls made under the x2 and x3 states respectively; these are call counts,
    /// not points.
    /// </summary>
    public float distanceX2;
    public float distanceX3;
	public float score;
    public UILabel lbl_bestScore;

    public bool isMenuPaused;

    public float testAcc = 0;

    public GameCenterConnect myGameCenter;
    public GooglePlayConnect myGooglePlay;

    public bool testAvance = false;

    public bool isDoubleCoins = false;

    public BatchGestion myBatch;

    #region startup
    /// <summary>
    /// Order matters: launchIntro must set cart and scriptCart before CreateNewLandscape, and
    /// myPreferences must load myUserInfos before checkTutoCheckB reads it.
    /// </summary>
    void Start()
	{
        // Overrides the 30 set in Awake, since Unity runs Awake before Start.
        Application.targetFrameRate = 60;
        multiplyFrames = 1;
		levelSelected = GameInfos.LVL_CAVE;
		myCurve = customSpline.GetComponent<CustomBezier>();
		myTween = gameObject.AddComponent<CustomElasticTween>();
		myTween.initParams(this);

        // Container handed to Bande.removeItems whenever a band is recycled.
        poolObject = new GameObject("Pool");

        launchIntro();

		CreateNewLandscape();

        phase = GameInfos.PHASE_INTRO;
        myLanguage = new Language();
		mySequence = gameObject.AddComponent<GameSequence>();
		mySequence.create(this);
		myPreferences = gameObject.AddComponent<GamePreferences>();
        myUserInfos = myPreferences.LoadInfos();

        tutoHand.SetActive(false);
        checkTutoCheckB();

        mySounds.initPreferences();
		
		labelScore.text = "0";
		labelMoney.text = "0";

        // GetInt returns 0 when no best score is stored yet, so a first run shows 0.
        lbl_bestScore.text = PlayerPrefs.GetInt("bestScore") + string.Empty;

        myMissions.initAfterLoad();
        myStore.initAfterLoad();
        mySpecialState = gameObject.AddComponent<SpecialState>();
        GameObject.Find("Interfaces").GetComponent<LanguageInterface>().SetLabels(myLanguage);
		myGameInterface.GetComponent<GameInterfaceControl>().setInGame(false);
        myGameInterface.GetComponent<GameInterfaceControl>().MissionPausePannel.SetActive(false);
        PauseGame.Resume();

        // On a replay the menu is hidden and launch is scheduled through TimerCallback after 0.01
        // seconds. The flag is cleared afterwards so that a plain reload shows the menu again.
        if (isReplay)
        {
            myInterface.SetActive(false);
            gameObject.AddComponent<TimerCallback>().initTimer(0.01f, gameObject, "launch", false);
        }
        isReplay = false;
	}

    /// <summary>
    /// Static count of reloads made while ads are enabled. It survives scene loads so that
    /// reloadScene can space out its ads.
    /// </summary>
    public static int nbReplay;


    /// <summary>
    /// Unity Ads is set up only when the noAds preference is 0, which is also its value when the
    /// key was never stored, and only if the platform supports ads and they are not yet
    /// initialized.
    /// </summary>
    void Awake()
    {
        Application.targetFrameRate = 30;
        

        if (PlayerPrefs.GetInt("noAds") == 0)
        {
            if (Advertisement.isSupported && !Advertisement.isInitialized)
            {
                Advertisement.allowPrecache = true;
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
                Debug.Log("pub ok");
            }
            else
            {
                Debug.Log("Platform not supported" + Advertisement.isInitialized);
            }
        }
        else
        {
            Debug.Log("Pub desactivee");
        }
    }

    /// <summary>
    /// Unity calls this on pause and on resume. On resume during a game it opens the pause panel
    /// instead of letting the run continue at once.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            if (phase == GameInfos.PHASE_GAME)
            {
                myGameInterface.GetComponent<GameInterfaceControl>().setPause(string.Empty);
            }
        }
    }

    void OnDestroy()
    {
        FingerGestures.OnFingerSwipe -= FingerGestures_OnFingerSwipe;
    }

    //*****Intro

    private void launchIntro()
    {
        //Carts
        carts = gameObject.AddComponent<BeginObject>();
        // One pooled cart; the loop below runs once and places it at x 100. The camera then goes
        // 40 units to its left at height 40.
        GameObject go4 = carts.create(scriptLibrary.cartItem, 1, "Carts", false, false);
        SetPlan(go4, 2);
        for (int i = 0; i < 1; i++)
        {
            GameObject go5 = carts.getNext();
            go5.transform.position = new Vector3(100 + 20 * i, 0, 0);
        }
        cart = carts.getCurrent();
        scriptCart = cart.GetComponent<CartControl>();
        cam.transform.position = new Vector3(cart.transform.position.x - 40, 40, cam.transform.position.z);

        // The cart stays inactive until launch.
        scriptCart.active = false;
    }

    public void resetAll()
    {
        myPreferences.resetAllInfos();
        reloadScene();
    }
    
    public void reloadScene(string param = "")
    {
        if (PlayerPrefs.GetInt("noAds") == 0)
        {
            print("----------------------la pub est activeee");
            var placement = "defaultVideoAndPictureZone";
            if (UnityAds.canShowAds() && UnityAds.canShow())
            {
                print("----------------------la pub can show" + nbReplay);

                // Shows an ad on the first reload with ads enabled and on every fourth one after
                // it. nbReplay still increases when no ad can be shown.
                if (nbReplay % 4 == 0 || nbReplay == 0)
                {
                    Advertisement.Show(placement, new ShowOptions()
                    {
                        pause = false,
                        resultCallback = result =>
                        {
                            Debug.Log(result.ToString());
                        }
                    });
                }
            }
            nbReplay++;
        }
        // Loading the scene destroys this instance, so OnDestroy runs and the new Start builds
        // everything again.
        Application.LoadLevel("MainScene");
    }

    public void restart()
    {
        // Must be set before reloadScene, because the new scene's Start reads it.
        isReplay = true;
        reloadScene();
    }

    #endregion

    //******** Fonction Game
    public void launch()
    {
        Application.targetFrameRate = 60;
        multiplyFrames = 1;
        myStore.closeInApp();
        // The handler is subscribed to a static event on every launch; OnDestroy removes it when a
        // scene reload destroys this instance.
        FingerGestures.OnFingerSwipe += FingerGestures_OnFingerSwipe;
        mySounds.playBg();
        mySessionStats = new SessionStats(this);
        scriptCart.initText(myStore.selectedKart, myStore.selectedKid);
        // The intro eases currentSpeed to 1. At 0.05 per frame it then takes about 52 frames to
        // reach 3.6.
        speed = 3.6f;
        scriptCart.active = true;
        scriptCart.initPosition();
        PauseGame.Resume();
        phase = GameInfos.PHASE_GAME;

        myInterface.SetActive(false);
        myGameInterface.GetComponent<GameInterfaceControl>().setInGame(true);
        myGameInterface.GetComponent<GameInterfaceControl>().displayHUD();
        print("On lance2");
        print("test" + myUserInfos.tuto);
        // A tuto value of 0 runs the tutorial. nextBande then takes tutorial patterns, and
        // distance, the speed ramp and distance scoring stay frozen. Otherwise missions, the life
        // bar and the bonus box start.
        if (myUserInfos.tuto == 0)
        {
            myTuto = gameObject.AddComponent<Tuto>();
            myTuto.initTuto(this);
            mySequence.setDifficulty(-1);
            isTuto = true;
        }
        else
        {
            GameObject.Find("TutoPanel").SetActive(false);
            myMissions.activeMissions(true);
            myLifeBar.active();
            myBonusBox.displayBeginBox();
        }


    }

    //*****Set Scene 
    //***4 elements principaux qui permettent d'initialiser chaque element auxquels on fera varier les attributs.
    //on conserve les informations dans des tableaux pour sauvegarder la position et l'etat de chaque item.
    //Chaque item qui sort du champ peut etre recyclé pour le placer a un endroit libre

    //1 - Arriere plan
    //2 - Bandes/murs/planc/ht/chld
    //3 - Piege/enm/bns/laser


    //4 - Decor

    private void CreateNewLandscape() 
    {
        // A single flag alternates colors across the band loop and both platform loops; it is not
        // reset between them.
        bool alternate = false;

        Bandes = new GameObject();
        // Fills slots 0 to nbBandes - 2 at x = i * bandeWidth and leaves the last slot to
        // replaceBandes. posBande ends at 48, the index of the next band.
        for (int i = 0; i < nbBandes - 1; i++)
        {
            GameObject go = (GameObject)Instantiate(BandeObject, new Vector3(i * bandeWidth, 0, 0), Quaternion.identity);
            go.transform.parent = Bandes.transform;
            Bandes.name = "Bandes";
            tabBandes[i] = go;
			if(alternate)
			{
				alternate = false;
                // Every second band has its first two colors lightened by twice its distance from
                // the middle index. With nbBandes 49 the middle is 24.5, so i = 0 adds 49 to 147
                // (giving 196), while i = 24 adds 1 (giving 148).
                go.GetComponent<Bande>().initColors(getHexaColor(147 + Mathf.Abs(nbBandes / 2f - i) * 2, 145, 188), getHexaColor(74 + Mathf.Abs(nbBandes / 2f - i) * 2, 133 + Mathf.Abs(nbBandes / 2f - i) * 2, 148 + Mathf.Abs(nbBandes / 2f - i) * 2), getHexaColor(74, 133, 148),getHexaColor(233, 110, 159), i);
				 
			}
			else
			{
				alternate = true;
                go.GetComponent<Bande>().initColors(getHexaColor(147, 145, 188), getHexaColor(74, 133, 148), getHexaColor(74, 133, 148), getHexaColor(233, 110, 159), i);
			}
			posBande ++;
        }

        //Platforms
        platforms1 = gameObject.AddComponent<BeginObject>();
        // Lower row: nextBande places these at HEIGHT_FLOOR and platforms2 at twice that height.
        GameObject go1 = platforms1.create(PlatformObject, nbPlatforms1, "Platforms1", false, false);
        SetPlan(go1, 2);
        for (int i = 0; i < nbPlatforms1; i++)
        {
            GameObject go2 = platforms1.getNext();
			if(alternate)
			{
				alternate = false;
				go2.GetComponent<Platform>().initColors(new Color(1, 1, 1, 0.8f), new Color(0, 0.152f, 0.232f));
			}
			else
			{
				alternate = true;
				go2.GetComponent<Platform>().initColors(new Color(1, 1, 1, 0.7f), new Color(0.173f, 0.545f, 0.588f));
			}
        }

        platforms2 = gameObject.AddComponent<BeginObject>();
        GameObject go3 = platforms2.create(PlatformObject, nbPlatforms2, "Platforms2", false, false);
        SetPlan(go3, 2);
        for (int i = 0; i < nbPlatforms2; i++)
        {
            GameObject go4 = platforms2.getNext();
			if(alternate)
			{
				alternate = false;
				go4.GetComponent<Platform>().initColors(new Color(1, 1, 1, 0.8f), new Color(0, 0.152f, 0.232f));
			}
			else
			{
				alternate = true;
				go4.GetComponent<Platform>().initColors(new Color(1, 1, 1, 0.2f), new Color(0.173f, 0.545f, 0.588f));
			}

        }
        //Colonnes
        colonnes1 = gameObject.AddComponent<BeginObject>();
        GameObject go5 = colonnes1.create(Colonne, nbColonnes, "colonnes", false, false);
        SetPlan(go5, 3);
        colonnes2 = gameObject.AddComponent<BeginObject>();
        GameObject go6 = colonnes2.create(scriptLibrary.background2, nbColonnes, "colonnes2", false, false);
        SetPlan(go6, 4);
        colonnes3 = gameObject.AddComponent<BeginObject>();
        GameObject go7 = colonnes3.create(Wheel, 4, "colonnes3", false, false);
        SetPlan(go7, 1);

        // Places nbColonnes - 1 items of each row. colonnes1 goes at x 0, 116, 232, 348 on z 700;
        // colonnes2 starts at 100 on z 1100 at 0.4 scale; the wheels start at 50 and are spaced
        // 200 apart at height 138.
        for (int i = 0; i < nbColonnes - 1; i++)
        {
            GameObject go = colonnes1.getNext();
            go.transform.position = new Vector3(posColonne, 0, 700);
            GameObject go2 = colonnes2.getNext();
            go2.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            go2.transform.position = new Vector3(posColonne2, 0, 1100);
            GameObject goWheel = colonnes3.getNext();
            goWheel.transform.position = new Vector3(posColonne3, 138, -100);
            
            posColonne += 116;
            posColonne2 += 116;
            posColonne3 += 200;
        }

        particules = gameObject.AddComponent<BeginObject>();
        // Kept in particulesCont so that houseActive can show or hide the particles together.
        particulesCont = particules.create(magicalEffect, 2, "Particules", false, false);
        SetPlan(particulesCont, 2);

        //Doors
        doors = gameObject.AddComponent<BeginObject>();
        GameObject go8 = doors.create(Door, 20, "Portes", false, false);
        SetPlan(go8, 2);

        //Enemies
        enemies = gameObject.AddComponent<BeginObject>();
        GameObject go9 = enemies.create(Enemy, nbEnemies, "EnemiesGroup", false, true);
        SetPlan(go9, 2);
        //Items
        items = gameObject.AddComponent<BeginObject>();
        GameObject go10 = items.create(Bonus, nbBonus, "BonusGroup", false, false);
        SetPlan(go10, 2);
        //Background items
        backgroundItems = gameObject.AddComponent<BeginObject>();
        GameObject go11 = backgroundItems.create(scriptLibrary.backgroundItem, nbBgItems, "BgItems", false, false);
        SetPlan(go11, 2);

        //Trees
        trees = gameObject.AddComponent<BeginObject>();
        // No layer is set here; nextBande calls SetPlan on each tree when it places it.
        trees.create(scriptLibrary.background2, nbTrees, "Trees", false, false);

        myWoods = new Woods();
        //First plan items
        firstPlanItems = gameObject.AddComponent<BeginObject>();
        GameObject go12 = firstPlanItems.create(scriptLibrary.packedSpriteItems[0], nbFpItems, "FgItems", false, false);
        SetPlan(go12, 0);
        //
        houseInstance = (House)Instantiate(house, new Vector3(-5000, -5000, 0), Quaternion.identity);
        // The house is parked far off screen at size 0 until setDecor moves it to the start of a
        // house level.
        houseInstance.initColors();
        houseInstance.setSize(0);
        //
        MegabonusInstance = (MegaBonus)Instantiate(Megabonus, new Vector3(0, -500, 0), Quaternion.identity);
    }

    void moveCameraMenu()
    {
        if (cam.transform.position.y > -35)
        {
            cam.transform.position += new Vector3(0, testAcc, 0);
            testAcc /= 2;
        }
    }
    //****

    //***** Fonctions Uodate ******//
    void Update()
    {
        // Keyboard shortcuts: space starts the BRIDGE special state and C ends it.
        if(Input.GetKeyDown("space"))
        {
            mySpecialState.setSpecialState(SpecialState.BRIDGE);
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            mySpecialState.endSpecialBonus(SpecialState.BRIDGE);
        }
        // The intro never stays paused; a paused intro is resumed at once.
        if (phase == GameInfos.PHASE_INTRO)
        {
            if (PauseGame.paused)
            {
                PauseGame.Resume();
            }
        }
        if (!PauseGame.paused)
        {
            updateGame();
        }
        // Runs even while paused. Each wheel is rotated about z by half the curve's current y, so
        // a rail bent to -40 turns them to -20 degrees.
        for (int i = 0; i <= colonnes3.tabObjects.Length - 1; i++)
        {
            colonnes3.tabObjects[i].transform.eulerAngles = new Vector3(0, 0, myCurve.getPositionY().y * 0.5f);
        }
    }

    private void moveParalax(float deltaX)
    {

        // Layers 3 and 4, which hold the far decor at z 900 to 1100, move along with the travel,
        // and layers 0 and 1 move against it. With currentSpeed 4 the offsets are +2, +2.4, -2.4
        // and -4 per frame.
        secondPlan.transform.position += new Vector3(deltaX * 0.5f * multiplyFrames, 0, 0);
        thirdPlan.transform.position += new Vector3(deltaX * 0.6f * multiplyFrames, 0, 0);

        firstPlan.transform.position -= new Vector3(deltaX * 0.6f * multiplyFrames, 0, 0);
        zeroPlan.transform.position -= new Vector3(deltaX * 1f * multiplyFrames, 0, 0);
    }
    private void updateGame()
    {
        if (!scriptCart.isDeath)
        {

            // currentSpeed climbs 0.05 per frame and can pass speed by less than one step.
            // currentBoost climbs in 0.5 steps, falls by 0.5 per frame to 0 once boost is 0, and
            // stays put if boost is positive but below it.
            if (currentSpeed < speed)
            {
                currentSpeed += 0.05f;
            }

            if (boost > 0 && currentBoost < boost)
            {
                currentBoost += 0.5f;
            }
            else if (boost == 0 && currentBoost > 0)
            {
                currentBoost -= 0.5f;
            }

            if (currentBoost < 0)
            {
                currentBoost = 0;
            }
        }
        else
        {
            // After death the cart slows by 0.1 per frame. A dip below zero is clamped on the next
            // frame, and the boost is dropped at once.
            if (currentSpeed > 0)
            {
                currentSpeed -= 0.1f;
            }
            else if (currentSpeed < 0)
            {
                currentSpeed = 0;
            }
            currentBoost = 0;
        }



        if (phase == GameInfos.PHASE_GAME)
        {
            // testAvance ends the super fly and the boost once distance passes 150.
            if (testAvance)
            {
                if (distance > 150)
                {
                    testAvance = false;
                    boost = 0;
                    scriptCart.endSuperFly();
                }
            }
            mySessionStats.spentTime++;
            // Touch is polled only in the game phase, so the rail cannot be bent from the menu.
            touchEvent();
            mySessionStats.nbMetres = (int)distance;

        }
        // Movement is per frame, not scaled by Time.deltaTime, so the cart's real speed follows
        // the frame rate set in Start and launch.
        cart.transform.position += new Vector3((currentSpeed + currentBoost) * multiplyFrames, 0, 0);

        // Parallax follows currentSpeed only; the boost does not move the layers.
        moveParalax(currentSpeed);
        displayDecor();
        replaceBandes();
        if (scriptCart.randomLineScript != null)
        { 
            scriptCart.MoveCart();
        }
    }

    //*********** Functions Game
    public void respawn()
    {
        print("On reviiiiiiii");

    }
    public void endGame()
    {
        myGameInterface.GetComponent<GameInterfaceControl>().hidePausePanel();
        myMissions.checkMissions();
        myMissions.saveLongMissions();
        myGameInterface.GetComponent<GameInterfaceControl>().setInGame(false);

        mySounds.playLoose();
        phase = GameInfos.PHASE_END;

        // Releasing the finger bounces the rail back. If the rail is still bent down and jumps are
        // not blocked, doJump runs as on a normal release.
        FingerGestures_OnFingerUp();
        myEndPanel.displayPanel(mySessionStats.score + string.Empty, mySessionStats.nbGold + string.Empty, mySessionStats.nbMetres + string.Empty, myMissions.tabSelectedMissions, myMissions.listSelectedMissions);
        mySessionStats.SaveInUser(myGameCenter, myGooglePlay);

        myPreferences.SaveInfos(myUserInfos);
    }


    public void BounceRail(float val, string ease)
    {
        myTween.launchTween(val, 0, .5f);
        // A release deeper than -20 sets jumpTouch. CustomTweenUpdate clears it once the bounce
        // rises above 5, and CustomTweenComplete clears it at the end.
        if (middlePoint.y < -20)
        {
            jumpTouch = true;
        }
    }

    private void UpdateBounce(float val)
    {
        bounceValue = val;
        myCurve.setPointY(bounceValue);
    }

    private void essai()
    {
    }

    private void replaceBandes()
    {
        float firstBandePositionX = tabBandes[0].transform.position.x;

        // Recycles at most one band per frame. Once the rearmost band is more than offScreenLimit
        // behind the camera x, it moves to posBande * bandeWidth, nextBande fills it, and it is
        // rotated to the end of the array.
        if (firstBandePositionX + offScreenLimit < cam.transform.position.x)
        {
            tabBandes[0].transform.localPosition = new Vector3(posBande * bandeWidth, 0, 0);
            posBande++;
            posBandeNewDecor++;
            // nextBande runs before the rotation. Inside it, slot 0 is the band being moved, and
            // slot nbBandes - 1 still holds the band recycled the time before.
            nextBande();
            tabBandes[0].GetComponent<Bande>().setType(Bande.NORMAL);
            // Rotation: the moved band goes into the last slot and every slot shifts down by one,
            // which leaves it in both of the last two slots.
            tabBandes[nbBandes - 1] = tabBandes[0];
            for (int i = 0; i < nbBandes - 1; i++)
            {
                tabBandes[i] = tabBandes[i + 1];
            }
        }

        // Refreshed every frame before the touch code. It also feeds the creak sound as
        // middlePoint.y / maxEase, for example -0.5 for a bend of -20.
        middlePoint = myCurve.getPositionY();

        // While a finger is down, the drag sets the bend. dragY is the vertical move as a fraction
        // of screen height; it is scaled by 1.7 and eased up to maxEase. Downward drags bend in
        // full and upward ones at 70%. Example: a 20% downward drag gives 0.34, which eases to
        // about 35, so the bend is -35; the same drag upward gives about 24.5.
        if (isTouch)
        {
            pressedTime ++;
            float touchY = Input.GetTouch(0).position.y;
            float dragY = touchY / Screen.height - initMouseY / Screen.height;
            var val2 = dragY * 1.7f;
            if (dragY < 0)
            {
                val2 = -val2;
            }
            float val3 = getValEase(val2, 0, maxEase, 1);
            if (dragY < 0)
            {
               val3 = -val3;
            }
            else
            {
                val3 *= 0.7f;
            }

            if(middlePoint.y - val3 > 10)
            {
                myCurve.setPointY(middlePoint.y + 10);
            }
            
            myCurve.setPointY(val3);
        }


        //******* NEW HEIGHT
        float cameraPosX = cam.transform.position.x;
        // relativeX maps camera x - 200 to 0 and camera x to 1, so only bands in the 200 units
        // behind the camera follow the curve. A band at camera x - 100 takes the curve's y at 0.5,
        // and bands at or past the camera x stay flat at 0.
        for (int i = 0; i < nbBandes - 1; i++)
        {
			float yval;
            float relativeX = (tabBandes[i].transform.position.x - (cameraPosX - 200)) / 200;
            if (relativeX < 1)
            {
                yval = positionFromSpline(relativeX);
            }
            else
            {
                yval = 0;
            }
            tabBandes[i].transform.localPosition = new Vector3(tabBandes[i].transform.localPosition.x, yval, tabBandes[i].transform.localPosition.z);
        }
        //********   

        mySounds.playGrincement(middlePoint.y / maxEase);
    }

    public void impactGround()
    {
        mySessionStats.nbPlanchesCasses ++;
        // Slots 9 to 11 are fixed positions in the ordered array. The effect spawns at slot 10,
        // and checkIfGhostBand also reads slot 9.
        tabBandes[9].GetComponent<Bande>().breakWood();
        tabBandes[10].GetComponent<Bande>().breakWood();
        tabBandes[11].GetComponent<Bande>().breakWood();

        Instantiate(scriptLibrary.tabEffects[3], new Vector3(tabBandes[10].transform.position.x, tabBandes[10].transform.position.y, 0), Quaternion.identity);
    }

    private void createDoor(int level, bool begin)
    {
        // Doors are placed relative to the band in the last slot: an entry 5 before its x, an exit
        // bandeWidth + 10 past it, and a hole exit bandeWidth - 8 past it. With that band at x 650
        // these are 645, 673 and 655. The name carries the event: level 1 for the platforms1 row,
        // 2 for platforms2 and 0 for holes; any other level keeps the pooled door's previous name.
        GameObject go = doors.getNext();

        if (begin)
        {
            go.transform.position = new Vector3(tabBandes[nbBandes - 1].transform.position.x - 5, 0, 0);
        }
        else
        {
            go.transform.position = new Vector3(tabBandes[nbBandes - 1].transform.position.x + bandeWidth + 10, 0, 0);
        }
        
        if (level == 1)
        {
            if(begin)
            {
                go.transform.name = GameInfos.EVT_FLOORIN_1;
            }
            else
            {
                go.transform.name = GameInfos.EVT_FLOOROUT_1;
            }
        }

        else if (level == 2)
        {
            if (begin)
            {
                go.transform.name = GameInfos.EVT_FLOORIN_2;
            }
            else
            {
                go.transform.name = GameInfos.EVT_FLOOROUT_2;
            }
        }

        else if (level == 0)
        {
            if (begin)
            {
                go.transform.name = GameInfos.EVT_HOLEIN;
            }
            else
            {
                go.transform.name = GameInfos.EVT_HOLEOUT;
                go.transform.position = new Vector3(tabBandes[nbBandes - 1].transform.position.x + bandeWidth - 8, 0, 0);
            }
        }
    }

    public void addBats()
    {
        Instantiate(scriptLibrary.bonusEffect1, cart.transform.position + new Vector3(200, -50, -176), Quaternion.identity);
    }

    //*** Fixed Update ***//
    void FixedUpdate()
    {
    }



    //*********** METHODS *****//

    void doWave()
    {
    }

    private float positionFromSpline(float splinePrct)
    {
		return myCurve.getPt(splinePrct).y;
    }

    private void setDecor(string typeDecor)
    {
        // The new level starts at the x where the next band will go.
        var startLevel = posBande * bandeWidth;
        levelPosition = posBande;

        // Restarts the recolor countdown and the per-level counter that nextBande checks at 20 and
        // 50.
        nbToChangeCol = nbBandes;
        posBandeNewDecor = 0;

        if (typeDecor == GameInfos.LVL_CAVE)
        {
            houseActive(false);
            degrades.setColor(typeDecor);
            // The cave keeps the top spline upright; the wood levels flip it on y and move it to
            // height 132 and depth 600.
            topSpline.transform.localScale = new Vector3(1, 1, 1);
            topSpline.transform.localPosition = new Vector3(topSpline.transform.localPosition.x, 0, 0);
        }
        else if (typeDecor == GameInfos.LVL_HOUSE)
        {
            // The house hides the gradient, the particles and the far layers only 50 recycles
            // later, through houseActive in nextBande.
            leavesEffect.Stop();
            houseInstance.active(true);
            houseInstance.setSize(2555f);
            houseInstance.transform.position = new Vector3(startLevel, 0, 0);
            // displayDecor switches to a wood level once posBande * bandeWidth passes this point.
            endLevel = startLevel + houseInstance.width;
        }
        else if (typeDecor == GameInfos.LVL_WOOD || typeDecor == GameInfos.LVL_WOOD2)
        {
            houseActive(false);
            degrades.setColor(typeDecor);
            topSpline.transform.localScale = new Vector3(1, -1, 1);
            topSpline.transform.localPosition = new Vector3(topSpline.transform.localPosition.x, 132, 600);
        }
        levelSelected = typeDecor;
    }

    private void houseActive(bool active)
    {
        // true hides the gradient, the particles and the two far layers while the house is shown;
        // false shows them again.
        degrades.activeDegrades(!active);
        particulesCont.SetActive(!active);
        thirdPlan.SetActive(!active);
        secondPlan.SetActive(!active);
    }

    public void activeButton()
    {

        var val = 0.0f;
        var val2 = 0.0f;
        // Reveals each button-linked platform with a staggered delay counted separately per row,
        // so the third linked platform in a row gets 0.18. Both pools are indexed together, so
        // platforms2 needs at least as many items as platforms1; both have 50.
        for (int i = 0; i < platforms1.tabObjects.Length; i++)
        {
            Platform platform1 = platforms1.tabObjects[i].GetComponent<Platform>();
            Platform platform2 = platforms2.tabObjects[i].GetComponent<Platform>();

            if (platform1.isButtonLink)
            {
                val += 0.06f;
                platform1.apparition(val);
            }
            if (platform2.isButtonLink)
            {
                val2 += 0.06f;
                platform2.apparition(val2);
            }
        }
    }
    //********** Functions

    private void nextBande()
    {
        // Recolors while the countdown from setDecor is not negative; 49 down to 0 gives 50
        // recolored bands.
        if (nbToChangeCol >= 0)
        {
            nbToChangeCol -= 1;
            tabBandes[0].GetComponent<Bande>().setColor(levelSelected);
        }

        // The recycled band's items are removed, with poolObject passed along, before it moves to
        // posBande.
        tabBandes[0].GetComponent<Bande>().removeItems(poolObject, false);
        tabBandes[0].GetComponent<Bande>().MoveFront(posBande);
 
        // Each recycle pushes the Bandes parent a further 0.1 in z.
        Bandes.transform.position += new Vector3(0, 0, 0.1f);

        // In the magnet state, the bonuses on the slot 20 band each get doMagnet.
        if (mySpecialState.currentState == SpecialState.MAGNET)
        {
            GameObject[] tabBonus = tabBandes[20].GetComponent<Bande>().getBonus();
            foreach (GameObject go in tabBonus)
            {
                if (go != null)
                {
                    go.GetComponent<BonusItem>().doMagnet();
                }
            }
        }
        // Pattern for the newest band. Index 0 is the upper platform row, 1 the lower row, 2 a
        // hole and 3 a bonus height. For the rows and the hole, 2 adds an entry door and 3 an exit
        // door, and for the rows a 4 is passed as setParam's last argument.
        int[] nextSequence;
        if (isTuto)
        {
            nextSequence = mySequence.getNextTuto(myTuto.objective);
        }
        else
        {
            // Intro patterns are used outside the game phase and until noObjects clears at
            // distance 5.
            if (noObjects == false && phase == GameInfos.PHASE_GAME)
            {
                nextSequence = mySequence.getNext(false);
            }
            else
            {
                nextSequence = mySequence.getIntro();
            }
        }
        
        if (nextSequence[1] > 0)
        {
            GameObject go = platforms1.getNext();
            go.transform.position = new Vector3(tabBandes[nbBandes - 1].transform.position.x, GameInfos.HEIGHT_FLOOR, 10);
            go.GetComponent<Platform>().setParam(GameInfos.HEIGHT_FLOOR, tabBandes[nbBandes - 1], 0, nextSequence[1] == 4);
            tabBandes[nbBandes - 1].GetComponent<Bande>().addItem(go, "platform1");
            if(nextSequence[1] == 2)
            {
                createDoor(1,true);
            }
            else if (nextSequence[1] == 3)
            {
                createDoor(1,false);
            }
        }

        if (nextSequence[0] > 0)
        {
            GameObject go2 = platforms2.getNext();
            go2.transform.position = new Vector3(tabBandes[nbBandes - 1].transform.position.x, GameInfos.HEIGHT_FLOOR * 2, 10);
            go2.GetComponent<Platform>().setParam(GameInfos.HEIGHT_FLOOR * 2, tabBandes[nbBandes - 1], 0, nextSequence[0] == 4);
            tabBandes[nbBandes - 1].GetComponent<Bande>().addItem(go2, "platform2");
            if (nextSequence[0] == 2)
            {
                createDoor(2, true);
            }
            else if (nextSequence[0] == 3)
            {
                createDoor(2, false);
            }
        }

        if (nextSequence[2] > 0)
        {
            tabBandes[nbBandes - 1].GetComponent<Bande>().setType(Bande.HOLE);
            // Bridge mode covers the hole with a ghost platform and places no doors. With
            // flagBridge 2, the hole's exit pattern ends bridge mode.
            if (flagBridge > 0)
            {
                tabBandes[nbBandes - 1].GetComponent<Bande>().setGhostPlatform();
            }
            else if (nextSequence[2] == 2)
            {
                createDoor(0,true);
            }
            else if (nextSequence[2] == 3)
            {
                createDoor(0,false);
            }
            if (flagBridge == 2 && nextSequence[2] == 3)
            {
                flagBridge = 0;
                scriptCart.setBridge(false);
            }
        }

        if (nextSequence[3] > 0)
        {
            // setProbability(10) is true about one time in 11. The value at index 3 becomes the
            // bonus's y.
            if (setProbability(10))
            {
                addBonus(nextSequence[3], true);
            }
            else
            {
                addBonus(nextSequence[3]);

            }
        }

        //*** Enemies
        var tabEnemies = mySequence.getEnemies();
        // Enemies arrive as '/'-separated entries of the form type-offset. Each is placed on the
        // newest band and raised by the parsed offset; empty entries are skipped.
        if (tabEnemies != null)
        {
            var testSplit = tabEnemies.Split('/');

            foreach (var enemyEntry in testSplit)
            {
                if (enemyEntry != string.Empty)
                {
                    GameObject go3 = enemies.getNext();
                    tabBandes[nbBandes - 1].GetComponent<Bande>().addItem(go3, string.Empty);

                    var tab = enemyEntry.Split('-');
                    go3.transform.position = new Vector3(tabBandes[nbBandes - 1].transform.position.x, tabBandes[nbBandes - 1].transform.position.y + float.Parse(tab[1]), 0);
                    go3.GetComponent<Enemy>().Display(tab[0]);
                }
            }
        }

        var tabTraps = mySequence.getTraps();
        if (tabTraps != null)
        {
            // Traps arrive as '#'-separated entries. Each is split on '/' into five fields that go
            // to Traps.addTrap along with the newest band.
            var testSplit = tabTraps.Split('#');
            foreach(var myTrap in testSplit)
            {
                if(myTrap != string.Empty)
                {
                    var tabParam = myTrap.Split('/');
						myTraps.addTrap(tabParam[0],tabBandes[nbBandes - 1],tabParam[1],tabParam[2],tabParam[3],tabParam[4]);
                }
            }
        }
        //**********

		if (phase == GameInfos.PHASE_GAME)
        {
            // distance changes only at the end of this method and only when posBande is even, so
            // each equality test on distance in this block holds for two consecutive calls.
            if (distance == MegabonusInstance.nextPosition)
            {
                MegabonusInstance.gameObject.SetActive(true);
                MegabonusInstance.displayMegaBonus(this);
                MegabonusInstance.transform.position = new Vector3(tabBandes[nbBandes - 1].transform.position.x, GameInfos.HEIGHT_FLOOR + 20, 10);
            }


            if (!isTuto)
            {
                // While speed is at most 7 it grows by 0.0005 per band; from 3.6 that takes about
                // 6,800 bands, or 3,400 distance.
                if (speed <= 7)
                {
                    
                    if (speed <= 4.8f)
                    {
                        speed += 0.0005f;
                    }
                    else
                    {
                        
                        speed += 0.0005f;
                    }
                }
            }
            if (distance == 5)
            {
                noObjects = false;
            }
            else if (distance == 250)
            {
                mySequence.setDifficulty(1);
            }
            else if (distance == 850)
            {
                mySequence.setDifficulty(4);
            }

        }

        // posBande paces the decor: particles every 30 bands at 400 ahead of the camera, and in
        // wood levels trees every 35, 20 and 42 bands on layers 1, 4 and 3.
        if (posBande % 30 == 0)
        {
            GameObject GO = particules.getNext();
            GO.transform.position = new Vector3(cam.transform.position.x + 400, 0, 800);

        }


        if (levelSelected == GameInfos.LVL_WOOD || levelSelected == GameInfos.LVL_WOOD2)
        {
            // Falling leaves start 20 bands into a wood level.
            if (posBandeNewDecor == 20)
            {
                leavesEffect.Play();
            }

            if (posBande % 35 == 0)
            {
                GameObject go = trees.getNext();
                go.transform.position = new Vector3(posBande * bandeWidth, 0, -200);
                go.transform.localScale = new Vector3(1, 1, 1);
                SetPlan(go, 1);
            }
            if (posBande % 20 == 0)
            {
                // With index 4 the tree goes on the farthest layer at scale 0.4 * (5 - 4) = 0.4
                // and depth 1100.
                var index = 4;
                var val = 1100;

                    GameObject go = trees.getNext();
                    go.transform.position = new Vector3(posBande * bandeWidth + Random.Range(0.0f, 20.0f), Random.Range(19.0f, 20.0f), val);
                    go.transform.localScale = new Vector3(0.4f * (5 - index), 0.4f * (5 - index), 1);
                    SetPlan(go, index);


                
            }

            if (posBande % 42 == 0)
            {
                GameObject go = trees.getNext();
                go.transform.position = new Vector3(posBande * bandeWidth + Random.Range(0.0f, 40.0f), 0, 900);
                go.transform.localScale = new Vector3(0.7f, 0.7f, 1);
                SetPlan(go, 3);
            }
        }
        else if (levelSelected == GameInfos.LVL_HOUSE)
        {
            // Fifty bands into the house the far layers are hidden; in other levels the house
            // itself is switched off at the same count.
            if (posBandeNewDecor == 50)
            {
                houseActive(true);
            }
            if (posBande % 20 == 0)
            {
                // Every 20 bands the house receives a background item at the current band x.
                houseInstance.addItem(posBande * bandeWidth, backgroundItems.getNext());
            }
        }
        if (levelSelected != GameInfos.LVL_HOUSE)
        {
            if (posBandeNewDecor == 50)
            {
                houseInstance.active(false);
            }
        }

        if (posBande % 65 == 0)
        {
            GameObject go = firstPlanItems.getNext();
            go.transform.position = new Vector3(posBande * bandeWidth + Random.Range(0.0f, 150.0f), go.transform.position.y, -100);
            
        }
        // Every 350 distance a house level begins at the next band.
        if(distance % 350 == 0 && distance != 0)
        {
            setDecor(GameInfos.LVL_HOUSE);
        }

        // One distance unit per two recycled bands, counted only in a non-tutorial game. Each unit
        // checks the missions and adds 1 point through addToScore.
        if (posBande % 2 == 0 && phase == GameInfos.PHASE_GAME && !isTuto)
        {
            distance++;
            scriptCart.setDistanceStats();
            myMissions.checkMissions();
            // Above speed 6.5, a rocket trap is added every 200 distance at a random offset of 0
            // to 200, passed as a string.
            if (distance % 200 == 0 && speed > 6.5f)
            {
                myTraps.addTrap(Traps.ROCKET, tabBandes[nbBandes - 1], Random.Range(0.0f, 200.0f)+ string.Empty, string.Empty, string.Empty, string.Empty);
            }
            // Reaching the stored best distance plants a sign on the newest band, 30 up and 100
            // deep. This block runs once per distance value.
            if(distance == myUserInfos.bestDistance)
            {
                GameObject go2 = (GameObject)Instantiate(bestDistanceSign, Vector3.zero, Quaternion.identity);
                tabBandes[nbBandes - 1].GetComponent<Bande>().addItem(go2, "bestSign");
                go2.transform.position = tabBandes[nbBandes - 1].transform.position + new Vector3(0, 30, 100);

            }

            addToScore(1);
        }
    }

    public bool checkIfGhostBand()
    {
        // True when the slot 9 band shows its ghost platform and the cart is on the ground.
        return tabBandes[9].GetComponent<Bande>().ghostPlatform.gameObject.activeInHierarchy && scriptCart.onGround;
    }

    private void addBonus(float posY, bool special = false)
    {
        // The bonus is registered with the newest band, then placed at that band's x and at posY.
        GameObject go = items.getNext();
        tabBandes[nbBandes - 1].GetComponent<Bande>().addItem(go, "Bonus");
        go.transform.position = new Vector3(tabBandes[nbBandes - 1].transform.position.x, posY, 0);
        var script = go.GetComponent<BonusItem>();
        script.enable();
    }
    //***** End Function

    public void addMoneyBonus()
    {
        myLifeBar.removePrct(-0.01f);
        mySounds.pickUpGold();
        // Doubled coins add 2 gold per pickup instead of 1.
        if (isDoubleCoins)
        {
            mySessionStats.nbGold += 2;
        }
        else
        {
            mySessionStats.nbGold += 1;
        }
        labelMoney.text = "" + mySessionStats.nbGold;
    }



    private void touchTest()
    {
    }

    public void setMonsterState(int val)
    {
        // val is subtracted, so a negative val raises the state. The result is clamped to 0..10,
        // and only 0, 1 or 2 reaches Monster. Example: from 2, val -3 gives 5 and no update, while
        // val 1 gives 1 and setHandTo(1).
        monsterState -= val;


        if (monsterState <= 0)
        {
            monsterState = 0;
        }
        if (monsterState > 10)
        {
            monsterState = 10;
        }

        if (monsterState < 3)
        {
            Monster.setHandTo(monsterState);
        }
    }

    private float getValEase(float t, float b, float c, float d)
    {
        // Quintic ease-out, b + c * (1 - (1 - t)^5) when d is 1, with only the upper bound of t
        // clamped. t 0.5 gives b + c * 0.969 and t 1 gives b + c.
        if (t > 1)
        {
            t = 1;
        }
        float ts = (t /= d) * t;
        float tc = ts * t;
        return b + c * (tc * ts + -5.0f * ts * ts + 10.0f * tc + -10.0f * ts + 5.0f * t);
    }

    void displayDecor()
    {
        if (levelSelected == GameInfos.LVL_CAVE)
        {
            // In the cave, the rearmost item of each row moves ahead once it trails the camera x
            // by 300 (colonnes1) or 350 (colonnes2).
            if (colonnes1.getFirst().transform.position.x + 300 < cam.transform.position.x)
            {
                colonnes1.getFirst().transform.localPosition = new Vector3(posColonne, 0, 700);
                colonnes1.getNext();
                posColonne += 116;
            }
            if (colonnes2.getFirst().transform.position.x + 350 < cam.transform.position.x)
            {
                colonnes2.getFirst().transform.localPosition = new Vector3(posColonne2, 0, 1100);
                colonnes2.getNext();
                posColonne2 += 200;
            }
        }
        else if (levelSelected == GameInfos.LVL_HOUSE)
        {

            // Leaving the house picks either wood level with equal chance.
            if (posBande * bandeWidth > endLevel)
            {
                if (randomBoolean())
                {
                    setDecor(GameInfos.LVL_WOOD);
                }
                else
                {
                    setDecor(GameInfos.LVL_WOOD2);
                }

            }
        }
    }

    public void addSign(string typeSign)
    {
        var go = backgroundItems.getNext();
		// Picks the SIGNS frame by type; an unknown type keeps the pooled item's current frame.
		// The sign then goes on the newest band, 15 up and 100 deep.
		var sprite = (go.GetComponentInChildren(typeof(PackedSprite)) as PackedSprite);

        switch (typeSign)
        {
            case "rocket":
                sprite.SetFrame("SIGNS", 1);
                break;
            case "mine":
                sprite.SetFrame("SIGNS", 2);
                break;
            case "kid":
                sprite.SetFrame("SIGNS", 0);
                break;
            default:
                break;
        }
        tabBandes[nbBandes - 1].GetComponent<Bande>().addItem(go, string.Empty);
        go.transform.position = tabBandes[nbBandes - 1].transform.position + new Vector3(0, 15, 100);
    }

    
    void FingerGestures_OnFingerSwipe(int playerIndex, Vector2 pos, FingerGestures.SwipeDirection dir, float velocity)
    {
        // Only fast right swipes, with velocity above 1000, trigger a fly.
        if (dir == FingerGestures.SwipeDirection.Right && velocity > 1000)
        {
            scriptCart.doFly();
        }
    }  
    //*** GESTION Evenement Tactile *******//

    private void touchEvent()
    {
        // Edge detection on touchCount: the first frame with a touch acts as finger down, and the
        // first frame without one acts as finger up.
        if(isTouch == false && Input.touchCount > 0)
        {
			FingerGestures_OnFingerDown();
        }
        else if (isTouch == true && Input.touchCount <= 0)
        {
			FingerGestures_OnFingerUp();
        }
    }

    void FingerGestures_OnFingerDown()
    {
       
        initMouseY = Input.GetTouch(0).position.y;
        // The curve restarts from the current bend and the bounce tween stops, so the drag picks
        // up from where the rail is.
        myCurve.setPointY(middlePoint.y);
        isTouch = true;
        bounceValue = 0;
        myTween.stopTween();
 
    }

    void FingerGestures_OnFingerUp()
    {
        BounceRail(middlePoint.y, "easeOutElastic");
        bounceValue = middlePoint.y;
        isTouch = false;
        
        // A bend below 0 launches a jump of strength -middlePoint.y, for example 35 for a bend of
        // -35. Only bends below -30 are counted in nbJump.
        if (middlePoint.y < 0 && blockJump == false)
        {
            scriptCart.doJump(-middlePoint.y);
            if(middlePoint.y < -30)
            {
                mySessionStats.nbJump++;
            }
            
        }
    }



    bool setProbability(int val)
    {
        var test = false;
        // Integer Range excludes its max, so a is 0..val and only a == val passes, a probability
        // of 1 / (val + 1). With val 0 the result is always true.
        int a = Random.Range(0, val + 1);

        if (a > val - 1)
        {
            test = true;
        }

        return test;
    }

    bool randomBoolean()
    {
        // Integer Range(0, 2) returns 0 or 1, so both outcomes are equally likely.
        var rand = Random.Range(0, 2);
        return rand == 0;
    }

    private Color getHexaColor(float r, float v, float b)
    {
        // Converts 0 to 255 components to Unity's 0 to 1 range with full alpha; (147, 145, 188)
        // becomes about (0.576, 0.569, 0.737).
        return new Color(r / 255, v / 255, b / 255, 1);
    }

    public void cleanScene()
    {
        // Resets each distinct band to NORMAL and strips its platforms, then hides every door,
        // removes the saw and makes the sequence start a new pattern.
        for (int i = 0; i < nbBandes - 1; i++)
        {
            tabBandes[i].GetComponent<Bande>().setType(Bande.NORMAL);
            tabBandes[i].GetComponent<Bande>().removePlatforms();
        }
        doors.desactiveAll();
        myLifeBar.removeSaw();
        mySequence.forceNewSeq();
    }

    public void activeGhostPlatform()
    {
        // Stops before the last slot because it repeats the band in the slot before it.
        for (int i = 0; i < nbBandes - 1; i++)
        {
            tabBandes[i].GetComponent<Bande>().setGhostPlatform();
        }
    }

    public void CustomTweenUpdate(float val)
    {
        // Each tween step writes its value to the curve point; jumpTouch clears once the value
        // rises above 5.
        bounceValue = val;
        
        myCurve.setPointY(bounceValue);
        if (bounceValue > 5)
        {
            jumpTouch = false;
        }

    }


    public void CustomTweenComplete(float val)
    {
        bounceValue = val;
        myCurve.setPointY(bounceValue);
        jumpTouch = false;
    }

    public void SetPlan(GameObject go, int numPlan)
    {
        // Layer numbers run from 0 (zeroPlan) to 4 (thirdPlan); any other number falls back to
        // middlePlan, layer 2.
        switch (numPlan)
        {
            case 0:
                go.transform.parent = zeroPlan.transform;
                break;
            case 1:
                go.transform.parent = firstPlan.transform;
                break;
            case 2:
                go.transform.parent = middlePlan.transform;
                break;
            case 3:
                go.transform.parent = secondPlan.transform;
                break;
            case 4:
                go.transform.parent = thirdPlan.transform;
                break;
            default:
                go.transform.parent = middlePlan.transform;
                break;

        }
    }

    public void addToScore(float nbPts)
    {
        // x3 (the bonus bar filled while x2 is on) counts 3, x2 alone 2. MULTIPLY adds 1 on top,
        // for example x2 with MULTIPLY gives ×3.
        var coefX = 1;
        if (myLifeBar.isX2 && !myLifeBar.isX3)
        {
            coefX = 2;
            // x3 takes priority even when isX2 is also set.
            distanceX2 ++;
        }
        else if (myLifeBar.isX3)
        {
            coefX = 3;
            distanceX3 ++;
        }
        if (mySpecialState.currentState == SpecialState.MULTIPLY)
        {
            coefX++;
        }
        nbPts *= coefX;
        score += nbPts;
        labelScore.text = "" + (int)score;
        mySessionStats.score = (int)score;

    }

    public void activeSeisme()
    {
        scriptCart.tremblement = true;
    }

    public void desactiveSeisme()
    {
        scriptCart.tremblement = false;
    }


    public void setTutoCheckBox(bool etat)
    {
        // A checked box means the tutorial should play: tuto 0 runs it on the next launch and 1
        // skips it.
        if (!etat)
        {
            myUserInfos.tuto = 1;
        }
        else
        {
            myUserInfos.tuto = 0;
        }
        myUserInfos.saveInPlayerPrefs();
    }

    public void checkTutoCheckB()
    {
        // Only unchecks the box; a tuto of 0 leaves it as it is.
        if (myUserInfos.tuto == 1)
        {
            tutoCheckB.forceActivation(false);
        }
    }
}
