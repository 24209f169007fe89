/*
 * Drives a runner cart. CapsuleTrigger relays trigger hits to callBackTrigger and
 * callBackTriggerExit, which turn named objects into hole, floor, obstacle and bonus state.
 * MoveCart then advances one vertical step per call: jumpSpeed drops by gravity, jumpPosition adds
 * it, and the jump ends once the capsule falls below ground plus hauteurPlatform. The isJump,
 * isFalling, isFly and isSuperFly flags and the floor flags are shared by every method and decide
 * which branch runs. Start must run before initPosition or initText, because it looks up
 * randomLineScript, and LateUpdate makes the camera follow the cart.
 */
using UnityEngine;

public class CartControl : MonoBehaviour {
		
	/// <summary>
	/// initText compares these names with the kart's _idName, and only MAGIC, FLY and GOLD change
	/// gameplay there.
	/// </summary>
	public static string CART_SIMPLE = "cart_simple";
	public static string CART_ENERGIE = "cart_energie";
	public static string CART_ZOMBIE = "cart_zombie";
	public static string CART_MAGIC = "cart_magic";
	public static string CART_BUBBLE = "cart_bubble";
	public static string CART_FIRE = "cart_fire";
	public static string CART_ROBOT = "cart_robot";
	public static string CART_FLY = "cart_fly";
	public static string CART_GOLD = "cart_gold";
	public static string CART_MONSTER = "cart_monster";
	public static string CART_FUTURE = "cart_future";
	
	public string selectedKartRef;
	public PackedSprite cartSprite;
	public GameObject dummyHead;
	public Animator headAnimator;
	public PackedSprite headSprite;
	
	public GameObject randomLine;
	public RandomLandscape randomLineScript;
	public GameObject childCart;
	public GameObject capsule;
	public bool isJump = false;
	private bool isFly = false;
	public bool isSuperFly = false;
	private bool firstFly = false;
	public bool isFalling = false;
        
	public float jumpSpeed = 0;
	public float jumpPosition = 0;
	
	private float speedFly = 0;
	private float jumpSpeedToGo= 0;
	/// <summary>
	/// Subtracted from jumpSpeed on every jumping MoveCart call, so a launch speed of 9.3 turns
	/// negative on the 14th call (9.3 - 14*0.7 = -0.5).
	/// </summary>
	private float gravity = 0.7f;
	/// <summary>
	/// Height of the track under the cart: the landscape's middle point y, scaled by multiSpline,
	/// plus decalageY. MoveCart recomputes it on each call.
	/// </summary>
	private float ground = 0;
	/// <summary>
	/// Resting height above ground: 0 on the ground, HEIGHT_FLOOR on floor 1, twice that on floor
	/// 2.
	/// </summary>
	public float hauteurPlatform = 0;
	
	private float initCamPos;
	
	public Camera cam;
	public GameObject head;
	public GameObject body;
	
	/// <summary>
	/// activeFloorN is true while the cart is between a floor's IN and OUT triggers. isFloorN
	/// becomes true only once the cart has risen above that floor's height while the zone was
	/// active.
	/// </summary>
	public bool activeFloor1 = false;
	public bool activeFloor2 = false;
	public bool isFloor1 = false;
	public bool isFloor2 = false;
	public bool isHole = false;
	public bool onGround = true;
	public bool onFloor2 = false;
	/// <summary>
	/// The counts go up only when the cart enters a floor zone that was not already active and that
	/// it was not standing on, so a repeated FLOORIN hit does not count twice.
	/// </summary>
	public int nbFloor1 = 0;
	public int nbFloor2 = 0;
	public int nbMegaBonus = 0;
	public int nbObstacles = 0;
	public int nbMetresFloor2 = 0;
	public int nbMetresFloor1 = 0;
	public int nbMetresGround = 0;
	public bool ignoreHole = false;
	private float decalageY = 1.2f;
	
	/// <summary>
	/// Set by MoveCart: -1 while jumping, otherwise 2, 1 or 0 for floor 2, floor 1 or ground.
	/// </summary>
	public int floorPosition = 0;
	
	public bool tremblement = false;
	public bool active = false;
	
	private bool isLost = false;
	public bool Avance = true;
	public int lifes = 3;
	private string spriteEtat = GameInfos.NORMAL;
	
	public int selectedKid = 0;
	public int selectedKart = 0;
	public StoreObject selectetKartObj;
	
	public GameObject fumeeEffect;
	public GameObject transformEffect;
	public ParticleSystem flyEffect;
	public ParticleSystem superflyEffect;
	private GameObject trailEffect;
	
	public bool isDeath = false;
	public int numDeath = 0;
	
	public float tremblementVal = 0;
	public float permanentTremblementVal = 2;
	public bool isMonster = false;
	
	public  GameObject shadow;
	public PackedSprite shadowSprite;
	

	
	public bool isTransformLG = false;
	public float transformationTimeLeft = 0;
	/// <summary>
	/// Added to the cart's x on each rising jump step while isTransformLG is set. doFall resets it
	/// to 0.
	/// </summary>
	public float accelerationJump = 0;
	public bool invincible = false;
	public GameObject shield;
	public bool isShield = false;
	
	void Start () {
		
		cam = Camera.main;
		// Kept so FollowCam can hold the camera's z at its scene value while x and y track the
		// cart.
		initCamPos = cam.transform.position.z;
		randomLineScript = GameObject.Find("RandomLandscape").GetComponent(typeof(RandomLandscape)) as RandomLandscape;	
		
		ground = randomLineScript.middlePoint.y*randomLineScript.multiSpline+decalageY;	
		// The capsule starts parked at y=500. initPosition later clears the platform height and
		// starts a fall from there down to ground level.
		capsule.transform.position = new Vector3(capsule.transform.position.x,500,capsule.transform.position.z);
		randomLineScript.CellEffect.particleSystem.Pause();
		
		cartSprite.PauseAnim();
		cartSprite.SetFrame(0,1);
		
		// Emits no particles. MoveCart emits one per call only while flying.
		flyEffect.Emit(0);
		hauteurPlatform = 300;
	}
	
	void LateUpdate () {
		if (!PauseGame.paused) {
			FollowCam();
		}
	}
	
	void Update () {
		if (!PauseGame.paused && !isDeath && active) {		
			AnimCart();
		}
	}
	
	/// <summary>
	/// Begins the opening drop. With hauteurPlatform at 0, the fall lands on the track.
	/// </summary>
	public void initPosition() {
		hauteurPlatform = 0;
		doFall();
		randomLineScript.mySounds.playFirstFall();
	}
	
	/// <summary>
	/// A null argument keeps the previous kid or kart. The kart's _posImg is both its sprite frame
	/// and its index into tabCartEffects. If that slot is null, entry 0 is used, and the trail is
	/// parented to the capsule so it moves with it.
	/// </summary>
	public void initText(StoreObject kartObj, StoreObject kidObj) {
		
		if (kidObj != null) {
			selectedKid = kidObj._posImg;
			headAnimator.Play("kid_"+kidObj._posImg);
		}
		
		if (kartObj != null) {
			selectedKart = kartObj._posImg;
			selectetKartObj = kartObj;
		}
		
		cartSprite.SetFrame(0,selectedKart);
	
		// selectetKartObj must have been set by this call or an earlier one.
		selectedKartRef =  selectetKartObj._type;
		
		if (selectetKartObj._idName == CART_MAGIC) {
			randomLineScript.myLifeBar.prctBonusKart = 0.1f;
		} else if (selectetKartObj._idName == CART_FLY) {
			randomLineScript.myLifeBar.prctBonusKart = 0.5f;
		}
		else if (selectetKartObj._idName == CART_GOLD) {
				randomLineScript.isDoubleCoins = true;
		}
		
		
		GameObject prefab = null;
		
		if (randomLineScript.scriptLibrary.tabCartEffects[selectedKart] != null) {
			prefab = randomLineScript.scriptLibrary.tabCartEffects[selectedKart];
		} else {
			prefab = randomLineScript.scriptLibrary.tabCartEffects[0];
		}
		if (prefab != null) {
			trailEffect = Instantiate(prefab,Vector3.zero,Quaternion.identity) as GameObject;
			trailEffect.transform.parent = capsule.transform;
			
			trailEffect.transform.localPosition = Vector3.zero + new Vector3(0, 0, 0);	
		}
	}

	/// <summary>
	/// Tilts the body 2 degrees per frame, nose up while rising and back down while falling. Any
	/// other state snaps it level.
	/// </summary>
	private void AnimCart() {
		
		if (isSuperFly || isFly) {
			body.transform.rotation = new Quaternion(0,0,0,1);
			
		} else if (isJump && !isFalling) {
			body.transform.Rotate(Vector3.forward*2);
		} else if (isJump && isFalling) {
			body.transform.Rotate(Vector3.back*2);
		} else {
			body.transform.rotation = new Quaternion(0,0,0,1);
		}
	}
	
	/// <summary>
	/// Sets the starting amplitude of the camera shake, which FollowCam then decays.
	/// </summary>
	public void ActiveSeisme(float intensite) {
		tremblementVal = intensite;
	}
	
	public void toggleMonster(bool state) {
		if (state != isMonster) {
			if (!state) {
				randomLineScript.CellEffect.particleSystem.Pause();
			}
			 else {
			 	randomLineScript.CellEffect.particleSystem.Play();
			 }
			isMonster = state;
		}
	}
		
	/// <summary>
	/// Keeps the camera 100 units ahead and 40 above the cart. A normal shake loses 0.09 per call,
	/// so ActiveSeisme(2) shakes for about 23 frames with a shrinking range. Monster state shakes
	/// constantly at permanentTremblementVal and does not touch tremblementVal.
	/// </summary>
	public void FollowCam() {
		if (isMonster) {
			cam.transform.position = new Vector3(transform.position.x+100, transform.position.y+40+Random.Range(-permanentTremblementVal,permanentTremblementVal), initCamPos);
		}else if (tremblementVal > 0) {
			tremblementVal -= 0.09f;
			cam.transform.position = new Vector3(transform.position.x+100, transform.position.y+40+Random.Range(-tremblementVal,tremblementVal), initCamPos);
		} else {
			cam.transform.position = new Vector3(transform.position.x+100, transform.position.y+40, initCamPos);
		}
	}
	/// <summary>
	/// Because of the isDeath guard, later calls do nothing until respawn clears it. MoveCart
	/// passes 1 for a fall into a hole, and lifeDown passes 2. endGame runs only if displayEndBox
	/// returns false.
	/// </summary>
	public void Death(int nDeath = 2) {
		
		if (!isDeath) {
			isDeath = true;
			numDeath = nDeath;
			
			if (!randomLineScript.myBonusBox.displayEndBox()) {
				randomLineScript.endGame();
			}
		}
	}
	
	/// <summary>
	/// Sets life to 0.7, then doBomb resets the movement state, clears the scene and launches a
	/// jump of 30.
	/// </summary>
	public void respawn() {
		isDeath = false;
		isHole = false;
		randomLineScript.myLifeBar.setPrct(0.7f);
		
		doBomb();
	}
	
	#region COLLISIONS
	/// <summary>
	/// Leaving HOLEIN drops the cart only when it is not on a floor. Leaving a floor zone lowers
	/// hauteurPlatform to the highest floor the cart still stands on, and starts a fall if the cart
	/// was on the floor just left.
	/// </summary>
	public void callBackTriggerExit(GameObject groundHit) {
		if (!isDeath) {
			if (groundHit.name == GameInfos.EVT_HOLEIN) {
				isHole = true;
				if (!isFloor2 && !isFloor1) {
					doFall();
				}
				
			}
						
			if (groundHit.name == GameInfos.EVT_FLOOROUT_1) {
				activeFloor1 = false;
				if (!isFloor2) {
					hauteurPlatform = 0;
				}

				if (isFloor1) {
					doFall();
				}
				isFloor1 = false;

			}
			
			else if (groundHit.name == GameInfos.EVT_FLOOROUT_2) {
				activeFloor2 = false;
				if (isFloor1) {
					hauteurPlatform = GameInfos.HEIGHT_FLOOR;
				} else {
					hauteurPlatform = 0;
				}
				
				// The fall sound plays only when the cart is not already airborne. doFall itself
				// does nothing while isJump is set.
				if (isFloor2 ) {
					if (!isJump) {
							randomLineScript.mySounds.playFall();
					}
					doFall();
				}
				
				isFloor2 = false;

			}
		}
	}
	
	/// <summary>
	/// Spawns the transformation effect at the capsule, offset -20 on z, and parents it to the
	/// capsule so it travels along.
	/// </summary>
	public void setTransformation(int num) {
		
		GameObject fumeeEffect = Instantiate(transformEffect, capsule.transform.position+new Vector3(0,0,-20 ), Quaternion.identity) as GameObject;
		
		fumeeEffect.transform.parent = capsule.transform;
		
		spriteEtat = GameInfos.LOUPGAROU;
		
	}
	/// <summary>
	/// Ignored entirely during super fly. The obstacle and bonus block below is skipped while the
	/// special state is GHOST, but enemy stomps, holes and floors still apply.
	/// </summary>
	public void callBackTrigger(GameObject groundHit) {
		
		if  (!isSuperFly)  {
			
			if (groundHit.name == "PassageHouse") {
				ActiveSeisme(1);
				Instantiate(randomLineScript.scriptLibrary.tabEffects[3], capsule.transform.position+ new Vector3(10,0,0), Quaternion.identity);
				randomLineScript.mySounds.changeAmbiance(randomLineScript.levelSelected);
				randomLineScript.mySounds.woodCrash();
			}
			
			// Stomping needs the cart to be falling. Setting jumpSpeed and clearing isFalling
			// makes the next MoveCart steps rise again from the current jumpPosition, which is a
			// bounce rather than a new jump.
			if (groundHit.name == "EnemyTrigger" && isFalling) {
				Enemy enemyScript = (Enemy)groundHit.transform.parent.gameObject.GetComponent(typeof(Enemy));
				enemyScript.killEnemy();
				randomLineScript.mySessionStats.nbGhostJump ++;
				isFalling = false;
				jumpSpeed = 13.0f;
				randomLineScript.mySounds.playBigJump();
			}
			
			if (randomLineScript.mySpecialState.currentState != SpecialState.GHOST) {	
				if (groundHit.name == "Rocket") {
					// The rocket's script sits on the trigger's grandparent.
					RocketLaunch rocketScript = (RocketLaunch)groundHit.transform.parent.parent.gameObject.GetComponent(typeof(RocketLaunch));
					// Landing on a rocket while falling destroys it, bounces the cart at 8 and
					// costs one speed step. Any other contact costs 0.3 life and a shake of 5.
					if (isFalling) {
						isFalling = false;
						jumpSpeed = 8.0f;
						randomLineScript.currentSpeed --;
						rocketScript.kill(false);
					} else {
						ActiveSeisme(5);
						rocketScript.kill(true);
						lifeDown(0.3f);
						randomLineScript.mySounds.playChoc(1);
					}
				}

				
				// Every trigger name that reaches this point must have at least five characters,
				// because Substring(0,5) throws otherwise.
				if (groundHit.name.Substring(0,5) == "Laser") {
					
					if (groundHit.name == "LaserRayon") {
						
						LaserTrap laserScript = (LaserTrap)groundHit.transform.parent.parent.GetComponent(typeof(LaserTrap));
					
						laserScript.killTrap(groundHit.name);

						
					} else if (groundHit.name == "LaserBall1" || groundHit.name == "LaserBall2") {
						
						// The ball triggers sit one level deeper than the ray, which is why one
						// more parent is needed to reach LaserTrap.
						LaserTrap laserScript = (LaserTrap)groundHit.transform.parent.parent.parent.GetComponent(typeof(LaserTrap));
					
						laserScript.killTrap(groundHit.name);

					}
					ActiveSeisme(2);
					randomLineScript.mySounds.playChoc(0);
					
					lifeDown(0.3f);
				}
				
				if (groundHit.name == "TutoRayon") {
		
						TutoDoorTrap tutoScript = (TutoDoorTrap)groundHit.transform.parent.parent.GetComponent(typeof(TutoDoorTrap));
					
						tutoScript.killTrap(groundHit.name);

						randomLineScript.myTuto.nextObjective();
					
				}
				
				// The hit trap's parent is moved to the origin and deactivated before the effects
				// and the life loss.
				if (groundHit.name == "Piege") {
					ActiveSeisme(2);
					randomLineScript.setMonsterState(1);
					groundHit.transform.parent.gameObject.transform.position = Vector3.zero;
					groundHit.transform.parent.gameObject.SetActive(false);
					Instantiate(randomLineScript.scriptLibrary.tabEffects[1], capsule.transform.position,Quaternion.identity);
					
					randomLineScript.mySounds.playExplosion();
					randomLineScript.mySounds.playChoc(1);
					
					lifeDown(0.3f);
				}
				
				else if (groundHit.name == "TrapBarrier") {
					ActiveSeisme(2);
					groundHit.transform.parent.gameObject.transform.position = Vector3.zero;
					groundHit.transform.parent.gameObject.SetActive(false);
					Instantiate(randomLineScript.scriptLibrary.tabEffects[3], capsule.transform.position+ new Vector3(10,0,0), Quaternion.identity);
					randomLineScript.mySounds.playChoc(0);
					randomLineScript.mySounds.woodCrash();
					lifeDown(0.2f);
				}
				
				else if (groundHit.name == "DoorTrigger") {
					ActiveSeisme(2);
					groundHit.transform.parent.gameObject.transform.position = Vector3.zero;
					groundHit.transform.parent.gameObject.SetActive(false);
					Instantiate(randomLineScript.scriptLibrary.tabEffects[3], capsule.transform.position + new Vector3(10,0,0), Quaternion.identity);
					Instantiate(randomLineScript.scriptLibrary.tabEffects[3], capsule.transform.position + new Vector3(10,30,0), Quaternion.identity);
					Instantiate(randomLineScript.scriptLibrary.tabEffects[3], capsule.transform.position + new Vector3(10,60,0), Quaternion.identity);
					
					randomLineScript.mySounds.playChoc(0);
					randomLineScript.mySounds.woodCrash();
					//destroy tuto menu crap trap
					
					if (randomLineScript.isTuto) {
						randomLineScript.myTraps.removeTutoRayon();
					}
					
					lifeDown(0.2f);
				}
				// Hides the bonus and hands the cart to getMegaBonus. The string it returns
				// becomes the new special state.
				if (groundHit.name == "MegaBonus") {
					nbMegaBonus ++;
					Instantiate(randomLineScript.scriptLibrary.tabEffects[5], capsule.transform.position,Quaternion.identity);
					groundHit.transform.parent.gameObject.SetActive(false);
					string result = ((MegaBonus)groundHit.transform.parent.gameObject.GetComponent(typeof(MegaBonus))).getMegaBonus(this);
					
					randomLineScript.mySpecialState.setSpecialState(result);
					randomLineScript.mySounds.playSwoosh();
				}
			}
			
			// The hole flag clears only if the capsule has not sunk below ground, so a cart
			// already falling into the hole stays marked.
			if (groundHit.name == GameInfos.EVT_HOLEOUT) {
				if (capsule.transform.position.y >= ground) {
					isHole = false;	
				}
			}
			
			// Entering a floor zone only arms it. MoveCart decides whether the cart actually lands
			// on the floor.
			if (groundHit.name == GameInfos.EVT_FLOORIN_1) {
				
				if (!isFloor1 && !activeFloor1) {
					nbFloor1++;
				}
				activeFloor1 = true;
			}
			else if (groundHit.name == GameInfos.EVT_FLOORIN_2) {
				if (!isFloor2 && !activeFloor2) {
					nbFloor2++;
				}
				activeFloor2 = true;
			}

		} 
	}
	
	public void lifeUp() {
		randomLineScript.myLifeBar.removePrct(-0.05f);
	}
	
	/// <summary>
	/// nbObstacles counts every hit, including hits blocked by super fly, invincibility or the
	/// shield. A shield absorbs one hit and is removed. Otherwise life and speed drop, and a
	/// TimerCallback calls cancelInvincibilite by name after 0.2 s, so that string must match the
	/// method.
	/// </summary>
	public void lifeDown(float prct = 0.3f) {
		nbObstacles ++;
		if (!invincible && !isSuperFly) {
			if (isShield) {
				setShield(false);
			} else {
				randomLineScript.myLifeBar.removePrct(prct);
				invincible = true;
				randomLineScript.currentSpeed --;
				TimerCallback timer = (TimerCallback)gameObject.AddComponent(typeof(TimerCallback));
				timer.initTimer(0.2f, gameObject, "cancelInvincibilite");
				if ( randomLineScript.myLifeBar.actualSize <= 0) {
					Death(2);
				}
			}
		}
	}
	
	public void cancelInvincibilite() {
		invincible = false;
	}
	
	/// <summary>
	/// Runs a single step. targetY is the resting height. The death check fires once the capsule is
	/// more than 50 below ground while in a hole, unless the cart is invincible.
	/// </summary>
	public void MoveCart() {
		
		ground = randomLineScript.middlePoint.y*randomLineScript.multiSpline+decalageY;	
		float targetY = ground+hauteurPlatform;
		if (capsule.transform.position.y < ground-50 && isHole && !invincible) {
			Death(1);
		}
		
		if (isSuperFly) {

			// During super fly there is no vertical integration. The doSuperFly tween alone places
			// the capsule.
			flyEffect.Emit(1);
		} else if (isFly) {
			// Flight pushes the cart forward by speedFly, which drops 0.5 per call. From 7 it
			// reaches 0 after 14 calls, 52.5 units in all, and then the cart falls.
			transform.position += new Vector3(speedFly,0,0);
			speedFly -= 0.5f;
			flyEffect.Emit(1);
			if (speedFly <= 0) {
				isFly = false;
				doFall();
				flyEffect.Emit(0);
			}
		}
		
		else if (isJump) { //sinon on monte
						
			floorPosition = -1;
			// With doJump(30), jumpSpeed starts at 9.3 and the peak comes on the 13th call.
			jumpSpeed -= gravity; //on ralentie la vitesse verticale u personnage;
			jumpPosition += jumpSpeed; // la capsule change de pos vers le haut
			// Floor 2 is checked first. A floor is taken only if the capsule rises above its
			// height while that floor's zone is active.
			if (!isFloor2) {
				if (capsule.transform.position.y > GameInfos.HEIGHT_FLOOR*2+ground && activeFloor2) {
					isFloor2 = true;
					hauteurPlatform = GameInfos.HEIGHT_FLOOR*2;
				}
			}
			if (!isFloor1 && !isFloor2) {
				if (capsule.transform.position.y > GameInfos.HEIGHT_FLOOR+ground && activeFloor1) {
				isFloor1 = true;
				hauteurPlatform = GameInfos.HEIGHT_FLOOR;
				}
			}
			
			// Over a hole with no floor and no bridge, the target drops to -200 so the fall
			// continues past the track into the death check.
			if (isHole && !isFloor1 && !isFloor2 && !ignoreHole) {
				targetY= -200;
			}

			
			if (jumpSpeed < 0) {
				isFalling = true;
			}

			// The step that would go below targetY ends the jump without moving the capsule. On
			// the next call, the non-jump branch snaps the capsule to targetY.
			if (jumpPosition < targetY && isFalling) {
				firstFly = false;
				isJump = false;
				isFalling= false;
				
				//on teste là ou va tomber le perso
				if (hauteurPlatform == 0) { // s'il va chuter
					// si il tombe de haut
					if (jumpSpeed < -14) {
						if (capsule.transform.position.y > -150) { // s'il ne va pas tomber trop bas
							randomLineScript.impactGround();
							randomLineScript.mySounds.woodCrash();
							ActiveSeisme(3);	
						} else { // si le fond n'est pas bas
							randomLineScript.mySounds.groundImpact();
						}	
					}else { // s'il va chuter mais gentillement
						randomLineScript.mySounds.groundImpact();
					}
				} else { // si le perso retomb sur sol
					randomLineScript.mySounds.groundImpact();
				}
					
					
					
				// Without a touch in progress, a landing chains at once: a pending jumpTouch
				// replays the last celerity given to doJump, otherwise the rail bounces with the
				// landing speed.
				if (!randomLineScript.isTouch) { // pour ponter des trous
					
						
					if (randomLineScript.jumpTouch) { //sur le déclenchement, on fait sauter à la vitesse de saut du joueur;
						doJump(jumpSpeedToGo);
					} else {
						randomLineScript.BounceRail(jumpSpeed*1.0f, "easeOutElastic"); 				
					}	
				}
			} else { // ici on applique la nouvelle position à la capsule - le personnage monte  chaque frame
				capsule.transform.position = new Vector3(capsule.transform.position.x,jumpPosition, capsule.transform.position.z);
				
				if (isTransformLG) {
					

					transform.position += new Vector3(accelerationJump,0,0);
				}
				
			}
			
			if (jumpPosition <= ground) {
				onGround = true;
			}
		}else {
			if (isFloor2) {
				floorPosition = 2;
			} else if (isFloor1) {
				floorPosition = 1;
			} else {
				floorPosition = 0;
			}
			
			// While the cart is alive and not airborne, the capsule is set to ground plus platform
			// height on every call so it follows the track's curve.
			if (!isDeath) { // si le joueur n'est pas mort, la capsule se met à la hauteur du sol actuel
				// placer hauteur  sol (800)  + hauteur plateform - chute
				capsule.transform.position = new Vector3(capsule.transform.position.x,targetY, capsule.transform.position.z);
			}
		}
	}
	
	#endregion
	
	#region BONUS
	/// <summary>
	/// Only one flight is allowed per jump: MoveCart clears firstFly when the cart lands.
	/// </summary>
	public void doFly() {
		if (!isFly && isJump && !firstFly) {
			firstFly = true;
			isJump = false;
			isFly = true;
			speedFly = 7;
			randomLineScript.mySounds.playSwoosh();
			randomLineScript.mySounds.playBigJump();
		}
		
		
	}
	
	public void displayShield() {
	}
	
	/// <summary>
	/// The effect is created before the reset and the scene clean-up, then attached to the capsule.
	/// </summary>
	public void doBomb() {
		GameObject powerEffect = Instantiate(randomLineScript.scriptLibrary.CleanBomb, capsule.transform.position, Quaternion.identity) as GameObject;
		
		reinitAllVals();
		
		randomLineScript.cleanScene();
		powerEffect.transform.parent = capsule.transform;
		// reinitAllVals ends with a fall, which would refuse the jump.
		isJump = isFly = isFalling = false;
		doJump(30);
	}
	
	/// <summary>
	/// Over 1 s the tween lifts the capsule to 40 above floor 1 through moveUpTween. jumpPosition
	/// jumps straight to the target value. After duree seconds, a TimerCallback calls endSuperFly.
	/// </summary>
	public void doSuperFly(float duree) {
		isJump = false;
		isSuperFly = true;
		invincible = true;
		iTween.ValueTo(gameObject,iTween.Hash("from",capsule.transform.position.y,"to",GameInfos.HEIGHT_FLOOR+ground+40,"time",1.0f,"onupdatetarget",gameObject,"onupdate","moveUpTween","easetype",iTween.EaseType.easeOutQuad)) ;

		jumpPosition = GameInfos.HEIGHT_FLOOR+ground+40;
		randomLineScript.boost = 8;
		TimerCallback timer = (TimerCallback)gameObject.AddComponent(typeof(TimerCallback));
		timer.initTimer(duree, gameObject, "endSuperFly");
	}
	
	/// <summary>
	/// The doFall here is overridden by doBomb, which resets the state and launches a jump of 30.
	/// </summary>
	public void endSuperFly() {
		isSuperFly = false;
		invincible = false;
		randomLineScript.boost = 0;
		doFall();
		doBomb();
	}
	
	/// <summary>
	/// Clears the hole, floor and super-fly state, sets the platform height to ground level, and
	/// starts a fall if the cart is neither jumping nor flying.
	/// </summary>
	public void reinitAllVals() {
		capsule.transform.position = new Vector3(capsule.transform.position.x,capsule.transform.position.y,capsule.transform.position.z);
		isSuperFly = false;
		invincible = false;
		randomLineScript.boost = 0;
		isHole = false;
		activeFloor1 = false;
		activeFloor2 = false;
		isFloor1 = false;
		isFloor2 = false;
		onFloor2 = false;
		onGround= true;
		hauteurPlatform = 0;
		doFall();
	}

	public void setShield(bool flag) {
		isShield = flag;
		shield.SetActive(flag);
	}
	
	/// <summary>
	/// While ignoreHole is set, MoveCart does not drop the target height over holes.
	/// </summary>
	public void setBridge(bool flag) {
		
		if (flag) {
			isHole = false;
			ignoreHole = true;
			randomLineScript.flagBridge = 1;
			randomLineScript.activeGhostPlatform();
		} else {
			ignoreHole = false;
			isHole = false;
		}
	}
	
	#endregion END BONUS
	
	#region UTILS
	/// <summary>
	/// Adds one unit per call, only while the cart is not jumping. onGround is checked first, and
	/// it stays false after landing on a floor until a jump comes back down to ground.
	/// </summary>
	public void setDistanceStats() {
		
		if (!isJump) {
			if (onGround) {
				nbMetresGround++;
			} else if (isFloor1) {
				nbMetresFloor1++;
			}else if (isFloor2) {
				nbMetresFloor2++;
			}
		}
	}
	public void moveUpTween(float newValue) {
		capsule.transform.position = new Vector3(capsule.transform.position.x,newValue, capsule.transform.position.z);
	}
	/// <summary>
	/// jumpSpeedToGo is stored even when the jump is refused, so a request made in mid-air can be
	/// replayed on landing. Below 15 the speed is halved, otherwise scaled by 0.31: 10 gives 5 and
	/// 30 gives 9.3. Floor flags are cleared, so MoveCart must detect the floor again on the way
	/// up.
	/// </summary>
	public void doJump(float celerity){
		
		jumpSpeedToGo = celerity;
		
		if (!isJump && !isSuperFly && !isFly) {
			onGround = false;
			isJump = true;
			isFloor1 = false;
			isFloor2 = false;
			if (celerity < 15){
				jumpSpeed = celerity*0.5f;
			} else {
				jumpSpeed = celerity*0.31f;
			}
			
			jumpPosition = capsule.transform.position.y;
			randomLineScript.mySounds.playJump();
		}
	}
	
	/// <summary>
	/// Starts a fall from the current capsule height at zero vertical speed. It does nothing while
	/// the cart is jumping or in normal flight.
	/// </summary>
	public void doFall(){	
		
			if (!isJump && !isFly ) {
				accelerationJump = 0;
			isJump = true;
			isFalling = true;
			jumpSpeed = 0.0f;
			jumpPosition = capsule.transform.position.y;
		}
	}
	#endregion
}
