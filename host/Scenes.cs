// The engine player's scenes, which its editor would have saved: "Loading" (the splash) and
// "MainScene", built in code from the game's own classes with the objects, names, hierarchy depths
// and field values that the game's code reads, and wired as the editor wired them (button and
// checkbox receivers, tween finish callbacks, trigger colliders). No art: blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds both scenes in code. Register gives Player a builder per scene name, and each builder
/// creates its objects through the helpers at the bottom: Obj and Prefab make objects, New and Add
/// attach components, and Kids fills the game's fields by reflection. Most wiring is direct field
/// assignment right after creation, so a builder's statements can be reordered only where no later
/// line reads what an earlier one set.
/// </summary>
public static class Scenes
{
	// Templates shared by MainScene's builders, made anew with each build.
	static GameObject fx, decor;
	/// <summary>
	/// The PackedSprite on the "Sprite" template. Trap, Rocket, DoorTrap, Wheels and Laser copy
	/// this reference, so MainScene must set it before it builds the traps.
	/// </summary>
	static PackedSprite sprite;

	/// <summary>
	/// Program calls this before its first LoadLevel("Loading"), so both names must be registered
	/// before any scene loads; the strings must match the names passed to LoadLevel.
	/// </summary>
	public static void Register()
	{
		Player.RegisterScene("Loading", Loading);
		Player.RegisterScene("MainScene", MainScene);
	}

	static void Loading()
	{
		Console.WriteLine("[scene] Loading");
		GameObject splash = Obj("Splash");
		splash.transform.localScale = new Vector3(1136, 640, 1);
		New<LoadScene>("LoadScene").sp = splash;
	}

	static void MainScene()
	{
		Console.WriteLine("[scene] MainScene");
		// Start runs in creation order, and RandomLandscape's Start reads what these three Starts set.
		Store store = New<Store>("Store");
		MissionsList missions = New<MissionsList>("MissionsList");
		Traps traps = New<Traps>("Traps");
		// These four are made first so that their Starts run before RandomLandscape's; the
		// references between them are filled in right after creation.
		RandomLandscape rl = New<RandomLandscape>("RandomLandscape");
		missions.mainScript = rl;
		rl.myStore = store;
		rl.myMissions = missions;
		rl.myTraps = traps;

		// One template object of each kind, shared by every field below that takes an effect, a
		// decoration or a sprite.
		fx = Prefab("Effect");
		decor = Prefab("Decor");
		sprite = Add<PackedSprite>(Prefab("Sprite"));
		// A single decor template serves all four fields; they hold the same reference.
		rl.Colonne = rl.Wheel = rl.magicalEffect = rl.bestDistanceSign = decor;

		Library lib = New<Library>("Library");
		rl.scriptLibrary = lib;
		lib.background2 = decor;
		lib.packedSpriteItems = new[] { decor };
		lib.backgroundItem = Add<PackedSprite>(Prefab("Sign")).gameObject;
		// Enumerable.Repeat gives the same fx reference six times, not six separate objects.
		lib.tabEffects = Enumerable.Repeat(fx, 6).ToArray();
		// Indexed by the cart's image, up to 8; empty slots mean no trail.
		lib.tabCartEffects = new GameObject[9];
		lib.cartItem = Cart();
		CleanBomb bomb = Add<CleanBomb>(Prefab("CleanBomb"));
		// The bomb's trigger is a 1 by 1 box one level under the bomb.
		bomb.bombTrigger = Trigger("BombTrigger", bomb.gameObject, 1, 1);
		bomb.cleanEffect = fx;
		lib.CleanBomb = bomb.gameObject;

		Bande bande = Add<Bande>(Prefab("Bande"));
		// Two levels: SpriteGroup must be made first, because the second call parents its children
		// to it. planche is a component field, so Kids added that component, and plancheGO takes
		// its object.
		Kids(bande, bande.gameObject, "SpriteGroup");
		Kids(bande, bande.SpriteGroup, "planche support ghostPlatformR");
		bande.plancheGO = bande.planche.gameObject;
		Add<MeshRenderer>(bande.plancheGO);
		rl.BandeObject = bande.gameObject;

		Platform platform = Add<Platform>(Prefab("Platform"));
		Kids(platform, platform.gameObject, "platformSprite");
		platform.platformGo = platform.platformSprite.gameObject;
		rl.PlatformObject = platform.gameObject;

		Enemy enemy = Add<Enemy>(Prefab("Enemy"));
		// The enemy's collider and its sprite share one object: a 20 by 10 trigger that also
		// carries the PackedSprite.
		enemy.spriteObj = Trigger("EnemyTrigger", enemy.gameObject, 20, 10);
		enemy.spriteAnim = Add<PackedSprite>(enemy.spriteObj);
		enemy.explodeEffect = fx;
		rl.Enemy = enemy.gameObject;

		BonusItem bonus = Add<BonusItem>(Prefab("Bonus"));
		Kids(bonus, bonus.gameObject, "sprite shinyEffect");
		// sprite is a component field filled by Kids, so the SpriteRenderer goes onto that same
		// child object.
		bonus.textureSprite = Add<SpriteRenderer>(bonus.sprite.gameObject);
		bonus.trigger = Trigger("BonusCapsule", bonus.gameObject, 8, 8);
		Add<BonusTrigger>(bonus.trigger);
		rl.Bonus = bonus.gameObject;

		// Door markers: RandomLandscape.createDoor names them after the event the cart reads.
		rl.Door = Box(Prefab("Door"), 2, 2000);

		House house = Add<House>(Prefab("House"));
		Kids(house, house.gameObject, "Wall");
		// Two points make a straight wall running 1000 units along x from the house's origin.
		Add<RageSpline>(house.Wall).points.AddRange(new[] { Vector3.zero, new Vector3(1000, 0, 0) });
		house.wallMesh = Add<MeshRenderer>(house.Wall);
		house.tabMats = new[] { new Material() };
		// The return value is not kept; the passage trigger exists only as a child of the house, 2
		// wide and 2000 high like the door marker.
		Trigger("PassageHouse", house.gameObject, 2, 2000);
		rl.house = house;

		MegaBonus mega = Add<MegaBonus>(Prefab("MegaBonus"));
		Trigger("MegaBonus", mega.gameObject, 20, 20);
		// The icon sits one level under the mega bonus; Icons gives it the five sprite children.
		mega.iconMegabonus = Icons(Obj("Icon", mega.gameObject));
		rl.Megabonus = mega;

		// In the order of Traps.addTrap's pool indices; 2 and 4 are never used.
		traps.tabTraps = new[]
		{
			Trap("Block", "Piege", false), Trap("Barrier", "TrapBarrier", true), decor, Rocket(), decor,
			DoorTrap(), Wheels(), Trap("Wall", "Piege", false), Trap("Sweep", "Piege", true),
			Trap("Barrier2", "TrapBarrier", true), Trap("MovingSweep", "Piege", true), Trap("Saw", "Piege", true),
			Laser(), Trap("Roller", "Piege", true), Trap("MovingSaw", "Piege", true)
		};
		// The tutorial door goes into its own field and is not part of the pool array.
		traps.tutoDoor = TutoDoor();

		CustomBezier curve = New<CustomBezier>("CustomBezier");
		Kids(curve, curve.gameObject, "point1 point2 point3 point4");
		// point1 stays at the local origin, so the four points lie evenly on x at 0, 50, 100 and
		// 150.
		curve.point2.transform.localPosition = new Vector3(50, 0, 0);
		curve.point3.transform.localPosition = new Vector3(100, 0, 0);
		curve.point4.transform.localPosition = new Vector3(150, 0, 0);
		rl.customSpline = curve.gameObject;

		// A null parent makes each of these a scene root, not a child of RandomLandscape.
		Kids(rl, null, "zeroPlan firstPlan middlePlan secondPlan thirdPlan topSpline tutoHand CellEffect leavesEffect");
		Add<Animator>(rl.tutoHand);
		Add<ParticleSystem>(rl.CellEffect);
		rl.degrades = New<Degrades>("Degrades");
		Kids(rl.degrades, rl.degrades.gameObject, "degrade1 degrade2");
		Add<RageSpline>(rl.degrades.degrade1);
		Add<RageSpline>(rl.degrades.degrade2);

		// Named "Main Camera" and tagged MainCamera; the "where" command accepts the spaced name.
		rl.cam = New<Camera>("Main Camera");
		rl.cam.tag = "MainCamera";
		rl.cam.transform.position = new Vector3(0, 0, -500);
		Add<AudioListener>(rl.cam.gameObject);
		New<PauseGame>("PauseGame");
		New<FingerGestures>("FingerGestures");
		rl.myGameCenter = New<GameCenterConnect>("GameCenterConnect");
		rl.myGooglePlay = New<GooglePlayConnect>("GooglePlayConnect");
		SoundGestion sound = New<SoundGestion>("SoundGestion");
		sound.bgthemeSource = Add<AudioSource>(sound.gameObject);
		// Every public field of SoundGestion typed AudioClip gets one clip named after the field.
		// Each AudioClip[] field gets two clips: a field named Jump would get "Jump0" and "Jump1".
		// Fields of other types are left alone.
		foreach (FieldInfo f in typeof(SoundGestion).GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(sound, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(AudioClip[]))
				f.SetValue(sound, new[] { new AudioClip { name = f.Name + "0" }, new AudioClip { name = f.Name + "1" } });
		rl.mySounds = sound;

		// The main menu: RandomLandscape hides it at launch.
		GameObject menu = Obj("Interfaces");
		rl.myInterface = menu;
		LanguageInterface li = Add<LanguageInterface>(menu);
		Kids(rl, menu, "lbl_bestScore");
		Button("BtPlay", menu, rl, "launch");
		rl.myGameCenter.ldbActive = Button("BtLeaderboard", menu, rl.myGameCenter, "showGameCenter");
		rl.myGameCenter.ldbInactive = Obj("LeaderboardOff", menu);

		// The store UI hangs under the menu object. Kids below lets the field owner differ from
		// the parent: li and store own the labels, but the labels sit under this object.
		StoreButtons sb = New<StoreButtons>("StoreButtons", menu);
		GameObject so = sb.gameObject;
		sb.myStore = store;
		Kids(li, so, "lbl_store lbl_earned");
		Kids(store, so, "moneyLabel");
		Kids(sb, so, "UITitre UIDescription key cadenas check nbObjects");
		Add<UILabel>(sb.nbObjects);
		// Button returns the button's object, and the tween is added to it disabled; the arg, such
		// as "store1", reaches onClick as the button's name.
		sb.kidBtn = Add<TweenPosition>(Button("BtKids", so, sb, "onClick", "store1", li, "lbl_kids"));
		sb.bonusBtn = Add<TweenPosition>(Button("BtBonus", so, sb, "onClick", "store2", li, "lbl_bonus"));
		sb.kartBtn = Add<TweenPosition>(Button("BtCarts", so, sb, "onClick", "store3", li, "lbl_karts"));
		sb.buyButton = Add<TweenScale>(Button("BtBuy", so, sb, "buyClick", null, li, "lbl_buy"));
		sb.selectButton = Add<TweenScale>(Button("BtSelect", so, sb, "selectObject"));
		// Played backward, they hide by scale (StoreButtons).
		sb.buyButton.from = sb.selectButton.from = Vector3.zero;
		Button("BtCloseStore", so, sb, "hideStore");
		// One cell template and one cage template, shared by all three store menus.
		GameObject cell = Add<UIDragPanelContents>(Prefab("Cell")).gameObject, cage = Cage();
		// Each call builds one store menu: a drag panel, a grid inside it, and a show tween whose
		// finish calls showEvent. The menu starts inactive, and the call returns the tween that
		// the store buttons play.
		Func<string, string, TweenPosition> storeMenu = (name, type) =>
		{
			StoreMenu m = New<StoreMenu>(name, so);
			m.type = type;
			m.cellWidth = 200;
			m.itemKid = cell;
			m.cage = cage;
			m.navButtons = sb;
			m.MainScript = rl;
			m.kidPanel = Obj("Panel", m.gameObject);
			// The y and z scale are zero, so drags move the panel only along x.
			Add<UIDraggablePanel>(m.kidPanel).scale = new Vector3(1, 0, 0);
			m.grid = Obj("Grid", m.kidPanel);
			Add<UIGrid>(m.grid);
			// Shown below y -200 (StoreMenu.showEvent).
			TweenPosition t = Tween<TweenPosition>(m.gameObject, m, "showEvent");
			// Played forward, the menu ends at y -400, past the -200 line, so showEvent counts it
			// as shown.
			t.to = new Vector3(0, -400, 0);
			m.gameObject.SetActive(false);
			return t;
		};
		sb.store1 = storeMenu("StoreKids", MovingCage.KID);
		sb.store2 = storeMenu("StoreBonus", MovingCage.BONUS);
		sb.store3 = storeMenu("StoreCarts", MovingCage.KART);

		GoldPanel gold = New<GoldPanel>("GoldPanel", so);
		GameObject go = gold.gameObject;
		Kids(gold, go, "descriptionLbl labelPrice1 labelPrice2 labelPrice3 labelError");
		gold.tweenDisplay = Add<TweenPosition>(go);
		gold.tweenAlpha = Add<TweenAlpha>(go);
		// The store and the store buttons get the same GoldPanel instance.
		store.goldPanel = sb.goldPanel = gold;
		Button("BtGetCoins", so, gold, "displayOn", null, li, "lbl_getMore");
		// All three pack buttons go to one receiver and method; only the arg tells them apart.
		Button("BtPack1", go, store, "buyPack", "firstPack");
		Button("BtPack2", go, store, "buyPack", "secondPack");
		Button("BtPack3", go, store, "buyPack", "thirdPack");
		Button("BtCloseGold", go, gold, "displayOff");

		BigPanelEvents big = New<BigPanelEvents>("BigPanel", menu);
		GameObject bo = big.gameObject;
		big.mainScript = rl;
		// The title tween is a separate object under the menu, not under the big panel.
		big.titlePanel = New<TweenPosition>("Title", menu);
		// The menu buttons play it forward (shown at y 0); Back plays it backward, above y 500 (BigPanelEvents.showEvent).
		Tween<TweenPosition>(bo, big, "showEvent").from = new Vector3(0, 1000, 0);
		Kids(big, bo, "titleLabel");
		// forward is false, so Back plays the big panel's tween toward y 1000. That is above the
		// 500 line, so showEvent counts the panel as hidden.
		PlayTween(Button("BtBack", bo, big, "onMenuClick", "back", li, "lbl_back"), bo).forward = false;
		// These buttons sit on the menu, not on the big panel, but each plays the big panel's
		// tween.
		PlayTween(Button("BtMissions", menu, big, "onMenuClick", "missions", li, "lbl_missions"), bo);
		PlayTween(Button("BtStats", menu, big, "onMenuClick", "stats", li, "lbl_stats"), bo);
		PlayTween(Button("BtOptions", menu, big, "onMenuClick", "options", li, "lbl_htp"), bo);
		MissionMenu mm = New<MissionMenu>("MissionsPanel", bo);
		mm.mainScript = rl;
		// The rows sit one level down, so that opening the panel (SetActiveChildren) keeps the slots that setItems hid.
		GameObject rows = Obj("Rows", mm.gameObject);
		mm.mission1 = MissionRow("Mission1", rows);
		mm.mission2 = MissionRow("Mission2", rows);
		mm.mission3 = MissionRow("Mission3", rows);
		StatsMenu stats = New<StatsMenu>("ScorePanel", bo);
		stats.mainScript = rl;
		stats.grid = Obj("Grid", stats.gameObject);
		// One item per line puts the stat rows in a single column.
		Add<UIGrid>(stats.grid).maxPerLine = 1;
		// A template row; StatsMenu instantiates it, so its labels are made here once.
		stats.itemStat = Prefab("StatRow");
		Kids(Add<ItemStat>(stats.itemStat), stats.itemStat, "lbl_description lbl_value");
		GameObject options = Obj("OptionsPanel", bo);
		big.MissionsPanel = mm.gameObject;
		big.ScorePanel = stats.gameObject;
		big.OptionsPanel = options;
		li.bigPanel = big;
		li.myMissionMenu = mm;
		li.myStatsMenu = stats;
		Kids(li, options, "lbl_music");
		// The options checkboxes and the pause menu's own pair, made further down, both send to
		// the same SoundGestion methods.
		sound.musicCheckB = Check("CheckMusic", options, sound, "disableMusic");
		sound.soundCheckB = Check("CheckSound", options, sound, "disableSound");
		rl.tutoCheckB = Check("CheckTuto", options, rl, "setTutoCheckBox");
		Kids(li, rl.tutoCheckB.gameObject, "lbl_tutorial");
		// The confirmation panel holds Yes, which resets through RandomLandscape, and No, which
		// hides the panel again.
		big.resetButton = Button("BtReset", options, big, "displayConfirmationReset", null, li, "lbl_reset");
		big.confirmationResetPanel = Obj("ConfirmReset", options);
		Kids(li, big.confirmationResetPanel, "lbl_resetData");
		Button("BtYes", big.confirmationResetPanel, rl, "resetAll", null, li, "lbl_resetYes");
		Button("BtNo", big.confirmationResetPanel, big, "undisplayConfirmationReset", null, li, "lbl_resetNo");
		Button("BtTwitter", options, big, "OpenTwitterPage");
		Button("BtFacebook", options, big, "OpenFacebookPage");
		Button("BtRestore", options, big, "restoreOffers");

		// The in-game interface: the HUD, the life bar, the end panel and the pause menu.
		GameInterfaceControl gic = New<GameInterfaceControl>("GameInterface");
		GameObject gi = gic.gameObject;
		rl.myGameInterface = gi;
		Kids(gic, gi, "AnchorBR AnchorCenter ButtonPausePanel EndPanel");
		// The pause button's tween is shared: the end panel and the pause menu receive the same
		// reference further down.
		gic.tweenPause = Add<TweenPosition>(Button("BtPause", gi, gic, "setPause"));
		gic.tweenScore = New<TweenPosition>("Score", gi);
		Kids(rl, gic.tweenScore.gameObject, "labelScore labelMoney");

		LifeBar life = New<LifeBar>("LifeBar", gi);
		rl.myLifeBar = life;
		Kids(life, life.gameObject, "moveBar fullBar bonusBar iconBonus myIcon monster");
		// Stretched to 400 along x; the other bar children keep unit scale.
		life.fullBar.transform.localScale = new Vector3(400, 1, 1);
		Icons(life.iconBonus);
		// myIcon was made by Kids with the x2Icon type, so its component is already there.
		x2Icon x2 = life.myIcon;
		x2.circleColor = Add<TweenColor>(x2.gameObject);
		x2.iconeScale = Add<TweenScale>(x2.gameObject);
		x2.labelAlpha = Add<TweenAlpha>(x2.gameObject);
		Kids(x2, x2.gameObject, "labelX2 lueur effect");
		// The label text is set here; the glow and the effect start hidden.
		x2.labelX2.text = "X2";
		x2.lueur.SetActive(false);
		x2.effect.gameObject.SetActive(false);
		// A back-reference from the monster to its own life bar.
		life.monster.lifebar = life;
		Kids(life.monster, life.monster.gameObject, "Monster");
		rl.Monster = New<SmokeEnd>("SmokeEnd", life.gameObject);
		Kids(rl.Monster, rl.Monster.gameObject, "Effects");

		// EndPanel is a GameObject field filled by Kids above, so the end panel nests one level
		// under it.
		EndGamePanel end = New<EndGamePanel>("EndGamePanel", gic.EndPanel);
		GameObject eo = end.gameObject;
		rl.myEndPanel = end;
		end.mainScript = rl;
		end.tweenPause = gic.tweenPause;
		// Arrived below y 600, gone above (EndGamePanel.tweenComplete).
		end.tweenPos = Tween<TweenPosition>(eo, end, "tweenComplete");
		// Starting at y 1000, which is above 600, the panel begins as gone.
		end.tweenPos.from = new Vector3(0, 1000, 0);
		end.tweenFade = Add<TweenAlpha>(eo);
		Kids(end, eo, "lbl_distance lbl_score lbl_gold MissionsPanel iconeRecord congratsPanel HeadSprite cartSprite");
		end.iconeRecord.SetActive(false);
		Kids(li, end.congratsPanel, "lbl_congrats lbl_allMissions lbl_specialPrize");
		end.congratsPanel.SetActive(false);
		// Next and Replay send the same method and differ only in the arg.
		end.tweenBtnext = Add<TweenPosition>(Button("BtNext", eo, end, "nextClick", "next", li, "lbl_quitGame"));
		Button("BtReplay", eo, end, "nextClick", "replay", li, "lbl_replayGame");
		// With no parent, MissionRow makes a template through Prefab, which the end panel copies.
		end.instanceMission = MissionRow("MissionRow", null).gameObject;

		PauseGameMenu pause = New<PauseGameMenu>("PauseMenu", gi);
		GameObject po = pause.gameObject;
		gic.MissionPausePannel = po;
		pause.mainScript = rl;
		pause.GIControl = gic;
		pause.pauseBtnTween = gic.tweenPause;
		Kids(pause, po, "lbl_currentMission missionsListPanel pausePanelTween pauseMenuPanelTween tweenFade myTimer");
		TimerReplay timer = pause.myTimer;
		// The countdown's hide tween resumes the game.
		timer.tweenDisplay = Tween<TweenScale>(timer.gameObject, pause, "ResumeGame");
		Kids(timer, timer.gameObject, "lbl_timer");
		timer.gameObject.SetActive(false);
		// A template row for the pause menu's mission list, with its label made once here.
		pause.missionPauseObj = Prefab("PauseRow");
		Kids(Add<MissionPauseDisplay>(pause.missionPauseObj), pause.missionPauseObj, "lbl_missionName");
		pause.musicCheckB = Check("PauseCheckMusic", po, sound, "disableMusic");
		pause.soundCheckB = Check("PauseCheckSound", po, sound, "disableSound");
		Button("BtResume", po, pause, "hidePauseMenu", null, li, "lbl_resumePause");
		// Built without Button, so it has no CallEventButton and no collider; reloadClick alone
		// handles it, and its label belongs to LanguageInterface.
		Kids(li, Add<reloadClick>(Obj("BtQuitPause", po)).gameObject, "lbl_quitPause");
		Button("BtRestartPause", po, rl, "restart", null, li, "lbl_replayPause");

		AlertPanel alert = New<AlertPanel>("AlertPanel");
		alert.tweenPos = Tween<TweenPosition>(alert.gameObject, alert, "tweenFinished");
		Kids(alert, alert.gameObject, "missionLabel");
		missions.missionAlertPanel = alert;

		BonusBox box = New<BonusBox>("BonusBox");
		rl.myBonusBox = box;
		box._mainScript = rl;
		box.tweenPos = Tween<TweenPosition>(box.gameObject, box, "onTweenHideFinished");
		box.tweenFade = Add<TweenAlpha>(box.gameObject);
		BonusBoxObject boxItem = Add<BonusBoxObject>(Prefab("Box"));
		GameObject bi = boxItem.gameObject;
		Kids(boxItem, bi, "nbObjectsLabel item");
		// The receiver is the box object itself, which Of passes through unchanged. The label is
		// made under the button that Button returns.
		Kids(boxItem, Button("BtUse", bi, bi, "bonusClick"), "btnLabel");
		Kids(boxItem, Button("BtSkip", bi, bi, "bonusSkip"), "btnSkip");
		box.BonusBoxGO = bi;

		TutoPanel tuto = New<TutoPanel>("TutoPanel");
		tuto.tweenPos = Tween<TweenPosition>(tuto.gameObject, tuto, "desactive");
		Kids(tuto, tuto.gameObject, "particules etapeLabel descriptionLabel");
		Kids(li, tuto.gameObject, "lbl_tutorial2");

		PopUpPanel pop = New<PopUpPanel>("PopUpPanel");
		// The popup is given the main menu as the panel it acts on.
		pop.panelToDesactive = menu;
		pop.tweenDisplay = Add<TweenPosition>(pop.gameObject);
		pop.tweenAlpha = Add<TweenAlpha>(pop.gameObject);
		Kids(pop, pop.gameObject, "messageLabel");
		Button("BtClosePopup", pop.gameObject, pop, "displayOff");

		BatchGestion batch = New<BatchGestion>("BatchGestion");
		// The Batch plugin sits on the same object, and its answers come on a later frame.
		batch.BatchPlugin = Add<Batch.BatchPlugin>(batch.gameObject);
		batch.myPopUp = pop;
		batch.mainScript = rl;
		rl.myBatch = batch;
	}

	/// <summary>The cart (Library.cartItem): the trigger CartControl hears through sits two levels under it.</summary>
	static GameObject Cart()
	{
		// The capsule is a GameObject field. The trigger under it therefore sits two levels down,
		// and body, flyEffect and shield are its siblings.
		CartControl cart = Add<CartControl>(Prefab("Cart"));
		Kids(cart, cart.gameObject, "capsule");
		Add<CapsuleTrigger>(Trigger("CapsuleTrigger", cart.capsule, 10, 16));
		Kids(cart, cart.capsule, "body flyEffect shield");
		cart.cartSprite = Add<PackedSprite>(cart.body);
		// The head is one level under the body sprite.
		cart.headAnimator = New<Animator>("head", cart.body);
		// The shield starts hidden.
		cart.shield.SetActive(false);
		return cart.gameObject;
	}

	/// <summary>A trap: one level under its root, the collider that the cart reads by name, with a DummySprite where the code colours one.</summary>
	static GameObject Trap(string name, string collider, bool dummy)
	{
		// The collider is one level under the root, 10 wide and 20 high; only traps built with
		// dummy true get a DummySprite on it.
		GameObject root = Prefab(name);
		GameObject hit = Trigger(collider, root, 10, 20);
		if (dummy)
			Add<DummySprite>(hit).sprite = sprite;
		return root;
	}

	static GameObject Rocket()
	{
		RocketLaunch rocket = Add<RocketLaunch>(Prefab("Rockets"));
		rocket.dummy = Obj("dummy", rocket.gameObject);
		Trigger("Rocket", rocket.dummy, 10, 6);
		rocket.sprite = sprite;
		rocket.explosionEffect = fx;
		// The rocket's speed here is 2.
		rocket.speed = 2;
		return rocket.gameObject;
	}

	static GameObject DoorTrap()
	{
		DoorTrap door = Add<DoorTrap>(Prefab("DoorTrap"));
		// The door object and the dummy are one and the same trigger.
		door.doorObj = door.dummy = Trigger("DoorTrigger", door.gameObject, 6, 30);
		door.sprite = sprite;
		return door.gameObject;
	}

	static GameObject Wheels()
	{
		WheelsTrap wheels = Add<WheelsTrap>(Prefab("Wheels"));
		// Two 20 by 20 colliders, both named "Piege": one 40 above the root and one 40 below it.
		wheels.wheelUp = Trigger("Piege", wheels.gameObject, 20, 20, 40);
		wheels.wheelDown = Trigger("Piege", wheels.gameObject, 20, 20, -40);
		wheels.sprite = sprite;
		return wheels.gameObject;
	}

	/// <summary>The ray two levels under the trap, the mines three levels under it.</summary>
	static GameObject Laser()
	{
		LaserTrap laser = Add<LaserTrap>(Prefab("Laser"));
		laser.anim = Add<Animation>(laser.gameObject);
		laser.sprite = sprite;
		laser.content1 = Obj("content1", laser.gameObject);
		// A 1 by 1 ray under content1; dummyUp and dummyDown are its siblings, and each ball sits
		// under one of them.
		laser.laser = Trigger("LaserRayon", laser.content1, 1, 1);
		Kids(laser, laser.content1, "dummyUp dummyDown");
		Trigger("LaserBall1", laser.dummyUp, 20, 20);
		Trigger("LaserBall2", laser.dummyDown, 20, 20);
		return laser.gameObject;
	}

	static GameObject TutoDoor()
	{
		TutoDoorTrap door = Add<TutoDoorTrap>(Prefab("TutoDoor"));
		door.content1 = Obj("content1", door.gameObject);
		// Built like the laser, but without balls under the two dummies.
		door.laser = Trigger("TutoRayon", door.content1, 1, 1);
		Kids(door, door.content1, "dummyUp dummyDown");
		return door.gameObject;
	}

	/// <summary>A store cage (StoreMenu.cage): a body joined to its grid cell, with the parts MovingCage shows.</summary>
	static GameObject Cage()
	{
		GameObject root = Prefab("Cage");
		// A body with a fixed joint on the root; the ball under it gets its own Rigidbody.
		Add<Rigidbody>(root);
		Add<FixedJoint>(root);
		MovingCage cage = Add<MovingCage>(root);
		Kids(cage, root, "priceCont kidCont cartCont bonusCont lueur boule cadenas");
		Kids(cage, cage.priceCont, "label");
		Kids(cage, cage.kidCont, "HeadSprite");
		Kids(cage, cage.cartCont, "KartText");
		Kids(cage, cage.bonusCont, "StoreText");
		Add<Animator>(cage.HeadSprite);
		Add<Rigidbody>(cage.boule);
		cage.tweenBoule = Add<TweenScale>(cage.boule);
		cage.CadenasEffect = Add<ParticleSystem>(cage.cadenas);
		return root;
	}

	/// <summary>A mission row, in the scene under parent or, without one, a template.</summary>
	static MissionEndDisplay MissionRow(string name, GameObject parent)
	{
		// With a parent, the row is a plain child in the scene; without one, it becomes a
		// template.
		MissionEndDisplay row = Add<MissionEndDisplay>(parent == null ? Prefab(name) : Obj(name, parent));
		Kids(row, row.gameObject, "description prize Cadenas CadenasEffect");
		return row;
	}

	static IconMegabonus Icons(GameObject go)
	{
		IconMegabonus icons = Add<IconMegabonus>(go);
		// All five icon sprites are children of the same object.
		Kids(icons, go, "spriteShield spriteBomb spriteBridge spriteX2 spriteMagnet");
		return icons;
	}

	/// <summary>A button: OnClick makes the game's CallEventButton send function(arg) to the receiver's object; the label named labelField of labels goes on it.</summary>
	static GameObject Button(string name, GameObject parent, Object receiver, string function, string arg = null, object labels = null, string labelField = null)
	{
		CallEventButton button = New<CallEventButton>(name, parent);
		// What the UI kit's camera hits: a plain collider, so it takes no part in trigger detection.
		Add<Collider>(button.gameObject);
		button.eventReceiver = Of(receiver);
		button.callFunction = function;
		// arg goes into buttonName; a null arg leaves it null.
		button.buttonName = arg;
		// When labels is given, labelField must name one of its fields, or Kids fails on it.
		if (labels != null)
			Kids(labels, button.gameObject, labelField);
		return button.gameObject;
	}

	/// <summary>A checkbox, checked as saved settings start, that sends function(checked) to the receiver and shows NAMEOn or NAMEOff.</summary>
	static CustomCheckbox Check(string name, GameObject parent, Object receiver, string function)
	{
		CustomCheckbox box = New<CustomCheckbox>(name, parent);
		Add<Collider>(box.gameObject);
		// Starts checked; the On and Off children are named from the box, so CheckMusic gets
		// "CheckMusicOn" and "CheckMusicOff".
		box.isCheck = true;
		box.eventReceiver = Of(receiver);
		box.callFunction = function;
		box.spriteOn = Obj(name + "On", box.gameObject);
		box.spriteOff = Obj(name + "Off", box.gameObject);
		return box;
	}

	/// <summary>The UI kit's component that plays target's tweener when the button is clicked.</summary>
	static UIButtonTween PlayTween(GameObject button, GameObject target)
	{
		UIButtonTween play = Add<UIButtonTween>(button);
		play.tweenTarget = target;
		return play;
	}

	static T Tween<T>(GameObject go, Object receiver, string callWhenFinished) where T : UITweener
	{
		// Add leaves the tween disabled; the finish callback is sent to the receiver's object.
		T tween = Add<T>(go);
		tween.eventReceiver = Of(receiver);
		tween.callWhenFinished = callWhenFinished;
		return tween;
	}

	/// <summary>A trigger box that the cart's or the bomb's trigger meets; deep in z so that depth never keeps them apart.</summary>
	static GameObject Box(GameObject go, float width, float height)
	{
		BoxCollider box = Add<BoxCollider>(go);
		box.isTrigger = true;
		// The depth of 400 covers z from -200 to 200 around the object.
		box.size = new Vector3(width, height, 400);
		return go;
	}

	static GameObject Trigger(string name, GameObject parent, float width, float height, float y = 0)
	{
		// The box goes on a new child, and y only offsets it locally; the default 0 centres it on
		// the parent.
		GameObject go = Box(Obj(name, parent), width, height);
		go.transform.localPosition = new Vector3(0, y, 0);
		return go;
	}

	/// <summary>
	/// For each field named: a child object of that name under parent (a scene root when null), given
	/// to the field as the object itself or as a new component of the field's type on it.
	/// </summary>
	static void Kids(object target, GameObject parent, string fields)
	{
		// Names are split on single spaces only, so a double space gives an empty name, which no
		// field has, and the call throws.
		foreach (string name in fields.Split(' '))
		{
			// GetField finds only public fields; an unknown name throws, naming the type.
			FieldInfo field = target.GetType().GetField(name) ?? throw new ArgumentException(target.GetType() + " has no field " + name);
			GameObject go = Obj(name, parent);
			// Any field that is not a GameObject must have a Component type, since its value comes
			// from AddComponent.
			field.SetValue(target, field.FieldType == typeof(GameObject) ? go : (object)Add(go, field.FieldType));
		}
	}

	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// Without a parent the object stays a scene root.
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Prefab(string name)
	{
		// A fresh object named after the template is handed to Player, and whatever Player returns
		// is used.
		return Player.Prefab(new GameObject(name));
	}

	static T New<T>(string name, GameObject parent = null) where T : Component
	{
		return Add<T>(Obj(name, parent));
	}

	static T Add<T>(GameObject go) where T : Component
	{
		// The cast holds because Add returns what AddComponent made for typeof(T).
		return (T)Add(go, typeof(T));
	}

	/// <summary>Tweeners start disabled, as the editor leaves them until something plays them.</summary>
	static Component Add(GameObject go, Type type)
	{
		Component c = go.AddComponent(type);
		// Only UITweener subclasses are switched off; every other component keeps the state that
		// AddComponent gives it.
		if (c is UITweener)
			((UITweener)c).enabled = false;
		return c;
	}

	static GameObject Of(Object o)
	{
		// A GameObject passes through; anything else must be a Component, or the cast throws.
		return o as GameObject ?? ((Component)o).gameObject;
	}
}
