/*
 * Builds pools of trap prefabs and places traps on demand on a strip object, bande. Start finds
 * the RandomLandscape script and calls initInstances, which creates one BeginObject pool of 8 for
 * each tabTraps entry, plus a pool of 2 tutorial doors. addTrap matches a trap name against the
 * constants below and takes the next instance from a fixed pool index. It places that instance at
 * the strip's x and configures it from string parameters. For some kinds it also parents the
 * instance to the strip and registers it through Bande.addItem.
 */
using UnityEngine;

public class Traps : MonoBehaviour {

	/// <summary>
	/// Names are compared with ==, so case matters: WALL must be passed as "wall".
	/// </summary>
	public static string BLOCK = "Block";
	public static string BARRIER = "Barrier";
	public static string ROCKET = "Rockets";
	public static string DOOR = "Door";
	public static string WALL = "wall";
	public static string WHEELS = "Wheels";
	public static string SAW = "Saw";
	public static string MOVINGSAW = "MovingSaw";
	public static string SWEEP = "Sweep";
	public static string MOVINGSWEEP = "MovingSweep";
	public static string LASER = "Laser";
	public static string ROLLER = "Roller";
	public static string TUTODOOR = "tutoDoor";
	public static string MEGABONUS = "MegaBonus"; 

	public GameObject[] tabTraps;
	private int cptTraps;

	private int nbTrapsMax = 8;

	public GameObject tutoDoor;
	public BeginObject tutoDoorInstances; 

	public GameObject[] tabInstances;
	public GameObject Megabonus;
	private GameObject MegabonusInstance;

	public int[] tabInfos;
	public BeginObject[] tabListInstances; 

	public PackedSprite trapSprite;
	public GameObject trapGO;
	
	private RandomLandscape randomLineScript;



	void Start () {
		randomLineScript = GameObject.Find ("RandomLandscape").GetComponent<RandomLandscape> ();
		tabInstances = new GameObject[nbTrapsMax];
		tabInfos = new int[nbTrapsMax];
		initInstances ();
	}

	/// <summary>
	/// Each pool index follows tabTraps order, and addTrap hard-codes indices up to 14. The
	/// inspector order of tabTraps therefore decides which prefab each name yields.
	/// </summary>
	public void initInstances(){
		tabListInstances = new BeginObject[tabTraps.Length];
		for (int i = 0; i < tabTraps.Length; i++) {
			int nb = 8;
			tabListInstances[i] = gameObject.AddComponent<BeginObject>(); 
			GameObject obj = tabListInstances[i].create(tabTraps[i], nb, "TrapGroup",true,true);
			obj.transform.parent = this.transform;
		}

		tutoDoorInstances = gameObject.AddComponent<BeginObject>(); 
		GameObject tutoGroup = tutoDoorInstances.create(tutoDoor,2, "TutoGroup",true,true);
		tutoGroup.transform.parent = this.transform;
	}

	/// <summary>
	/// Parameters arrive as strings and are parsed per kind. float.Parse, int.Parse and bool.Parse
	/// throw on empty or malformed text, so every parameter a kind reads must be filled. WALL,
	/// ROCKET, SWEEP, MOVINGSWEEP, MOVINGSAW, LASER and TUTODOOR instances are not reparented to
	/// the strip here.
	/// </summary>
	public void addTrap (string name, GameObject bande, string param1 = "",string param2="",string param3="",string param4="") {
		cptTraps++;
		GameObject trapInstance;
		if (name == BLOCK)
		{
			// param1 is a floor number, so "2" becomes y 100 through HEIGHT_FLOOR.
			float pos = int.Parse(param1);
			pos *= GameInfos.HEIGHT_FLOOR;
			trapInstance = tabListInstances[0].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,pos,0);
			trapInstance.transform.parent = bande.transform;			
			bande.GetComponent<Bande>().addItem(trapInstance);
	    }
		else if(name == BARRIER)
		{
			float pos = float.Parse(param1);
			int index;
			// A missing or "0" second parameter picks pool 1, and any other value picks pool 9.
			if(param2 == string.Empty || param2=="0")
				index = 1;
			else
				index =9;

			trapInstance = tabListInstances[index].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,pos,0);
			trapInstance.transform.parent = bande.transform;
			
			Bande bandScript = bande.GetComponent<Bande>();
			bandScript.addItem(trapInstance);
			
			// Tints the barrier with the strip's selectCol, lightened by 0.3 per channel and given
			// 0.2 more alpha.
			trapInstance.GetComponentInChildren<DummySprite>().setColor(bandScript.selectCol + new Color(0.3f,0.3f,0.3f,0.2f));
		}
		else if(name == WALL)
		{
			trapInstance = tabListInstances[7].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,float.Parse(param1),0);
		}
		else if(name== ROCKET)
		{
			float value=0;
			// A null or empty param1 leaves the rocket at y 0.
			if(!string.IsNullOrEmpty(param1))
				value = float.Parse(param1);

			trapInstance = tabListInstances[3].getNext();
			// Resets a reused rocket's fall state and shows its sprite again.
			trapInstance.GetComponent<RocketLaunch>().relaunchRocket();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,value,0);
		}
		else if(name==DOOR)
		{
			trapInstance = tabListInstances[5].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,0,0);
			trapInstance.transform.parent = bande.transform;
		
			Bande bandScript = bande.GetComponent<Bande>();
			bandScript.addItem(trapInstance);

			// The door takes the strip color darkened by 0.2 per channel, with alpha unchanged.
			trapInstance.GetComponent<DoorTrap>().setColor(bandScript.selectCol - new Color(0.2f,0.2f,0.2f,0f));
		}
		else if(name == WHEELS)
		{
			trapInstance = tabListInstances[6].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,0,0);
			trapInstance.transform.parent = bande.transform;
			
			bande.GetComponent<Bande>().addItem(trapInstance);
		}
		else if(name == SWEEP)
		{
			float pos = float.Parse(param1);
			trapInstance = tabListInstances[8].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,pos,0);

			trapInstance.GetComponentInChildren<DummySprite>().setColor(GameInfos.TRAP_PINK);
		}
		else if(name == MOVINGSWEEP)
		{
			float pos = float.Parse(param1);
			trapInstance = tabListInstances[10].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,pos,0);
			
			trapInstance.GetComponentInChildren<DummySprite>().setColor(GameInfos.TRAP_PINK);
		}
		else if(name == SAW)
		{
			float pos = float.Parse(param1);
			trapInstance = tabListInstances[11].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,pos,0);
		
			trapInstance.GetComponentInChildren<DummySprite>().setColor(GameInfos.TRAP_PINK);
			trapInstance.transform.parent = bande.transform;

			bande.GetComponent<Bande>().addItem(trapInstance);
		}			
		else if(name == MOVINGSAW)
		{
			float pos = float.Parse(param1);
			float ecart = float.Parse(param2);
			float vitesse=float.Parse(param3);
			
			trapInstance = tabListInstances[14].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,pos,0);
			
			trapInstance.GetComponentInChildren<DummySprite>().setColor(GameInfos.TRAP_PINK);
			// A pooled instance may already carry a FollowingObject from earlier use, so one is
			// added only when missing. setCurve then binds it to the landscape with offset ecart
			// and speed vitesse.
			FollowingObject script = trapInstance.GetComponent<FollowingObject>();
			if(script==null)
				script = trapInstance.AddComponent<FollowingObject>();
			print(script);
			script.setCurve(randomLineScript,ecart,vitesse);		
		}
		else if(name== LASER)
		{			
			float pos = float.Parse(param1);
			float ecart = float.Parse(param2);
			float rotation=float.Parse(param3);
			float decalage = float.Parse(param4);
			trapInstance = tabListInstances[12].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,pos,0);
			trapInstance.GetComponent<LaserTrap>().setPosition(ecart,rotation,decalage);
		}		
		else if(name== ROLLER)
		{
			float pos = float.Parse(param1);
			float ecart = float.Parse(param2);
			float vitesse=float.Parse(param3);	

			trapInstance = tabListInstances[13].getNext();
			trapInstance.transform.position = new Vector3(bande.transform.position.x,pos,0);			
			trapInstance.GetComponentInChildren<DummySprite>().setColor(GameInfos.TRAP_GREEN);
			
			FollowingObject script = trapInstance.GetComponent<FollowingObject>();
			if(script==null)
				script = trapInstance.AddComponent<FollowingObject>();	
			script.setCurve(randomLineScript,ecart,vitesse);

			// The roller's sprite spins at ecart*4, so an ecart of 20 gives 80.
			RotateObj scriptRoll = trapInstance.GetComponentInChildren<DummySprite>().gameObject.GetComponent<RotateObj>();
			if(scriptRoll==null)
				scriptRoll = trapInstance.GetComponentInChildren<DummySprite>().gameObject.AddComponent<RotateObj>();	
			scriptRoll.setRotation(ecart*4);

		}
		else if(name == TUTODOOR)
		{
			float pos = float.Parse(param1);
			float ecart = float.Parse(param2);
			// bool.Parse accepts "true" or "false" in any letter case. Only true registers the
			// door with the strip.
			bool isAddCollid = bool.Parse (param3);
			float decalage = float.Parse (param4);

			trapInstance = tutoDoorInstances.getNext();
			
			trapInstance.transform.position = new Vector3(bande.transform.position.x,pos,0);
			// setPosition shifts the instance by decalage on x after it has been placed at the
			// strip's x.
			trapInstance.GetComponent<TutoDoorTrap>().setPosition(ecart,0,decalage);	

			if(isAddCollid){
				bande.GetComponent<Bande>().addItem(trapInstance);
			}
		}
		else if(name == MEGABONUS)
		{
			float pos = float.Parse(param1);
		}
		else
		{
			// Unknown names create a fresh empty GameObject in the scene instead of a pooled trap.
			trapInstance = new GameObject ();

		}
	}


	/// <summary>
	/// Converts 0–255 channels to Unity's 0–1 range and leaves alpha as given, so (255, 51, 0, 1)
	/// gives (1, 0.2, 0, 1).
	/// </summary>
	Color getHexaColor (float r,float v,float b,float a)
	{
		print (new Color (r/255, v/255, b/255, a));
		return new Color(r/255,v/255,b/255,a);
	}

	public void removeTutoRayon()
	{
		// Switches off the laser of whichever tutorial door getCurrent returns from the two-door
		// pool.
		tutoDoorInstances.getCurrent().GetComponent<TutoDoorTrap>().killTrap (string.Empty);
	}
}
