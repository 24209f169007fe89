/*
 * An expanding shockwave. It grows a trigger each frame and clears the rockets, lasers, traps,
 * bonuses, enemies and doors it touches, then destroys itself. Hits are delivered through a
 * CallBackTrigger attached in Awake.
 */
using UnityEngine;

public class CleanBomb : MonoBehaviour {
	
	public GameObject bombTrigger;
	public RandomLandscape mainScript;
	public GameObject cleanEffect;
	
	void Start () {
		
	}
	
	void Awake() {
		this.mainScript = GameObject.Find("RandomLandscape").GetComponent<RandomLandscape>();
		
		this.bombTrigger.AddComponent<CallBackTrigger>().setCallBack(this.gameObject);
		// The trigger starts at zero size, so it only reaches objects as it grows.
		this.bombTrigger.transform.localScale = Vector3.zero;
		
		
		GameObject go = Instantiate(this.cleanEffect,this.bombTrigger.transform.position+new Vector3(0,0,-20), Quaternion.identity) as GameObject;
		go.transform.parent = this.gameObject.transform;
	}

	
	void Update () {
		// Grows 40 units per frame, so it passes 1500 after 38 frames (1520) and the bomb is
		// destroyed.
		this.bombTrigger.transform.localScale += new Vector3(40,40,40);
		if(this.bombTrigger.transform.localScale.x > 1500) {
			Destroy(this.gameObject);
		} 
	}
	
	void callBackTriggerEnter(GameObject groundHit) {
		if(groundHit.name == "Rocket") {
			this.addExplosionEffect(groundHit.transform.position);
			// The rocket collider sits two levels below the object holding RocketLaunch.
			RocketLaunch rocketScript = groundHit.transform.parent.parent.gameObject.GetComponent<RocketLaunch>();
			rocketScript.kill(false);
		}
		if(groundHit.name.StartsWith("Laser")) {
			this.addExplosionEffect(groundHit.transform.position);
			// The laser ray is two levels below LaserTrap and the other laser parts are three
			// levels below, so the lookup depth depends on the name.
			if(groundHit.name == "LaserRayon") {
				groundHit.transform.parent.parent.GetComponent<LaserTrap>().killTrap("desactiveAll");
			} else {
				groundHit.transform.parent.parent.parent.GetComponent<LaserTrap>().killTrap("desactiveAll");
			}
		}
		
		if(groundHit.name == "Piege" || groundHit.name == "TrapBarrier" || 
			groundHit.name == "BonusCapsule" || groundHit.name == "EnemyTrigger") {
			this.addExplosionEffect(groundHit.transform.position);
			// The parent object is moved to the origin and deactivated rather than destroyed, the
			// same way Bande.removeItems returns items to the pool.
			groundHit.transform.parent.gameObject.transform.position = Vector3.zero;
			groundHit.transform.parent.gameObject.SetActive(false);
		}
		
		if(groundHit.name == "DoorTrigger") {
			this.addExplosionEffect(groundHit.transform.position);
			this.addExplosionEffect(groundHit.transform.position+new Vector3(0,10,0));
			groundHit.transform.parent.gameObject.transform.position = Vector3.zero;
			groundHit.transform.parent.gameObject.SetActive(false);
		}
	}
	
	public void addExplosionEffect(Vector3 position) {
		// Spawns the sixth effect from the library at the hit point.
		Instantiate(this.mainScript.scriptLibrary.tabEffects[5], position, Quaternion.identity);
	}
}
