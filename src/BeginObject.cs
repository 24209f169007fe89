using UnityEngine;


/// <summary>
/// Fixed-size pool that hands out its clones in round-robin order.
/// </summary>
public class BeginObject : MonoBehaviour
{	
	#region accesseur
	// Le groupe
	private GameObject groupObjects;
	// Le tableau de GameObjects lategsuivant
	public GameObject[] tabObjects;
	// Position
	private int _position;
	// Nb object
	private int _nbObject;
	// groupName
	private string _groupName;
	//outcam
	private bool _outCam;
	//Camera
	private Camera _cam;
	#endregion

	#region init
	public BeginObject(){}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	#endregion
	
	#region gamefunction

	// Creation des la sequence de Gameobject
	public GameObject create(GameObject go,int nbObject, string groupName, bool outCam = false, bool desactiveAtBegin = false)
	{	
		
		//desactiveAtBegin rend inactif les spawns avant leur utilisation [performance]
		desactiveAtBegin=true;
		
		// recuper la camera principale
		_cam = Camera.main;

		// On cree un gameobject afin de recupere a la fin de la sequence
		groupObjects = new GameObject(groupName);

		// Creation d'un tableau pour les objects
		tabObjects = new GameObject[nbObject];
		for(int i =0;i<=nbObject-1;i++)
		{	

			// On clone l'objet
			GameObject tempObject = Instantiate(go,new Vector3(-1000,-200,0),Quaternion.identity) as GameObject;
			//On le met dans le tableau
			tabObjects[i]=tempObject;
			//on le met dans le parent GameObject
			tempObject.transform.parent=groupObjects.transform;
			
			//el rend inactif
			if(desactiveAtBegin)
			{
				tempObject.SetActive(false);
			}
			
			// on test pour ajoute ou non le scripte destroy en dehors de camera
			if(outCam)
			{	
				// With outCam, each clone deactivates itself once the camera has passed it, which
				// frees it for reuse.
				tempObject.AddComponent<DesactiveOutCamera>();
			}
		}
		
		_nbObject=nbObject;
		_groupName=groupName;
		_outCam=outCam;


		//On retourne le gameobject
		return groupObjects;
	}

	// Recuperer le gameobject suivant
	public GameObject getNext()
	{
		// On incremente le curseur de position
		_position++;
		
		// On le reset à 0 si on arrive a la fin du tableau
		if(_position>_nbObject-1)
		{
			_position=0;
		}
		
		// The object is activated even if still on screen; the oldest clone is always the one
		// recycled.
		tabObjects[_position].SetActive(true);
		
		// On retourne le GameObject suivant dans le tableau
		return tabObjects[_position];
	}
	
	public void desactiveAll()
	{	
		for(int i =0;i<=_nbObject-1;i++)
		{	
			tabObjects[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns what the next getNext would hand out, without activating it or moving the cursor.
	/// </summary>
	public GameObject getFirst()
	{
		int temPos=_position+1;
		
		// On le reset à 0 si on arrive a la fin du tableau
		if(temPos>_nbObject-1)
		{
			temPos=0;
		}
		
		return tabObjects[temPos];
	}
	
	public GameObject getCurrent()
	{	
		return tabObjects[_position];
	}
	
	#endregion
}
