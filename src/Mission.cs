/*
 * Holds the data for one mission: its id, prize, progress counters and a text key built from the
 * id as "mission_" followed by a three-digit, zero-padded number.
 */
using UnityEngine;

public class Mission {

  public int _id;
  public string _xml_id;
  public string _FR_description;
  public int _prize;
  public bool isRunning;
  public bool isCompleted;
  public bool _longMission;
  public float nbCompleted;
  public float _nbMax;

  public Mission (int id, string FrDescription, int prize, float nbMax= 0, bool longMission = false)
  {
	  this._id = id;
	  this._FR_description = FrDescription;
	  this._prize = prize;
	  this._xml_id = "mission_" + this.convertNumber(id); 
      _nbMax = nbMax;
      _longMission = longMission;
  }

  /// <summary>
  /// Pads to three digits: 7 gives "007" and 42 gives "042"; 100 and above are left as they are.
  /// </summary>
  string convertNumber(int num) {
	  if(num < 10){
		  return "00" + num;
	  }
      if (num < 100)
      {
          return "0" + num;
      }

      return num + "";
  }

}
