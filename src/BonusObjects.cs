using UnityEngine;

public class BonusObjects : MonoBehaviour {
	public static string BONUS_RESPAWN = "bonus_respawn";
	/// <summary>
	/// The stored text is "bonus_protetion", and any compared value must match it exactly.
	/// </summary>
	public static string BONUS_PROTECTION = "bonus_protetion";
	public static string BONUS_AVANCE = "bonus_avance";
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	public void init () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
