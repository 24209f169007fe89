/*
 * Serializable record of player stats, purchases and missions, kept in PlayerPrefs. setPlayerPrefs
 * reads each value back, missing keys reading as 0 or an empty string, and saveInPlayerPrefs
 * writes them; the two int lists travel as a slash-terminated string built and parsed by the
 * convert methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



[System.Serializable]
public class UserInfos
{
	public int spentTime;
	public int money;
	public int bestScore;
	public int bestDistance;
	public int totalDistance;
	public int nbEnemiesKill;
	public int nbBrokenWoods;
	public int nbGamePlayed;
	public List<int> achatList;
    public List<int> missionList;
	public int selectKartRef;
	public int selectKidRef;
	public int isMusic;
	public int isSound;
	public int tuto;
	
	public int head=12;
	
	#region init
	public UserInfos()
	{
	}
	// Use this for initialization
	void Start () 
	{	
	
	}
	#endregion
	
	#region function
	/// <summary>
	/// Allows duplicates, unlike addMission.
	/// </summary>
	public void addAchat(int reference)
	{
		if(achatList==null)
		{	
			achatList= new List<int>();
		}
		achatList.Add(reference);
	}
	
	public void addMission(int missionId)
	{
		if(missionList==null)
		{	
			missionList= new List<int>();
		}
		
		// Adds only ids not already present.
		if(missionList.IndexOf(missionId)==-1)
		{
			missionList.Add(missionId);
		}
	}
	
	#endregion
	
	#region userPrefs
	/// <summary>
	/// Both lists must be non-null here; they are created only by the add methods, setPlayerPrefs
	/// and resetMissions. isMusic, isSound and head are not written.
	/// </summary>
	public void saveInPlayerPrefs()
	{	
		PlayerPrefs.SetInt("spentTime",spentTime);
		PlayerPrefs.SetInt("money",money);
		PlayerPrefs.SetInt("bestScore",bestScore);
		PlayerPrefs.SetInt("bestDistance", bestDistance);
		PlayerPrefs.SetInt("totalDistance", totalDistance);
		PlayerPrefs.SetInt("nbEnemiesKill", nbEnemiesKill);
		PlayerPrefs.SetInt("nbBrokenWoods", nbBrokenWoods);
		
		PlayerPrefs.SetInt("selectKartRef",selectKartRef);
		PlayerPrefs.SetInt("selectKidRef",selectKidRef);
		PlayerPrefs.SetInt("nbGamePlayed",nbGamePlayed);
		
		PlayerPrefs.SetInt("tuto",tuto);
		
		// mission
		PlayerPrefs.SetString("missionList",convertListToString(missionList));
		
		// achat
		PlayerPrefs.SetString("achatList",convertListToString(achatList));
	}
	
	public void setPlayerPrefs()
	{
		
		spentTime=PlayerPrefs.GetInt("spentTime");
		money=PlayerPrefs.GetInt("money");
		bestScore=PlayerPrefs.GetInt("bestScore");
		bestDistance=PlayerPrefs.GetInt("bestDistance");
		totalDistance=PlayerPrefs.GetInt("totalDistance");
		nbEnemiesKill=PlayerPrefs.GetInt("nbEnemiesKill");
		nbBrokenWoods=PlayerPrefs.GetInt("nbBrokenWoods");
		
		selectKartRef=PlayerPrefs.GetInt("selectKartRef");
		selectKidRef=PlayerPrefs.GetInt("selectKidRef");
		nbGamePlayed=PlayerPrefs.GetInt("nbGamePlayed");
		
		// An absent or empty key gives an empty list rather than null, so later saves and adds
		// work.
		if(PlayerPrefs.GetString("missionList")!=string.Empty)
		{
			missionList = convertStringToList(PlayerPrefs.GetString("missionList"));
		}else
		{
			missionList=new List<int>();
		}
		
		if(PlayerPrefs.GetString("achatList")!=string.Empty)
		{
			achatList = convertStringToList(PlayerPrefs.GetString("achatList"));
		}else
		{
			achatList=new List<int>();
		}
		
		tuto=PlayerPrefs.GetInt("tuto");

	}
	
	
	public void resetMissions()
	{
		missionList=new List<int>();
		// Saves at once as an empty string, which reloads as an empty list.
		PlayerPrefs.SetString("missionList",convertListToString(missionList));
	}
	
	public List<int> convertStringToList(string tempString)
	{
		List<int> tempList = new List<int>();
		
		// The trailing slash leaves an empty last piece, skipped below, so "3/7/" gives [3, 7];
		// int.Parse throws on any non-numeric piece.
		string[] tempSplit = tempString.Split('/');
		
		foreach(string stringTemp in tempSplit)
		{	
			
			if(stringTemp!=string.Empty)
			{
				tempList.Add(int.Parse(stringTemp));
			}
			
		}
		
		return tempList;
	}
	
	public string convertListToString(List<int> tempList)
	{
		string tempString=string.Empty;
		
		foreach(int intTemp in tempList)
		{	
			// [3, 7] becomes "3/7/"; an empty list gives an empty string.
			tempString+=intTemp+"/";
			
		}
		
		return tempString;
	}
	#endregion
}
