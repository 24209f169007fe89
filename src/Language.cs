using UnityEngine;
using System.Xml;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Loads the localized XML text for the device language and holds the player-info stat labels for
/// both languages.
/// </summary>
public class Language 
{
	//La langue choisie
	public string selectedLanguage = "EN";

	private XmlDocument xmlDoc;

	// Dictionnaire des stats pour le player info
	public Dictionary<string,string> statsDic = new Dictionary<string, string>();

    public Language()
	{	
		//Choix de la langue
		// FR EN
		if(Application.systemLanguage == SystemLanguage.French)
		{
			selectedLanguage="FR";
		}else
		{
			selectedLanguage="EN";
		}

		// Charger le XML langue en fonction de la langue choisie
		TextAsset xmlText = (TextAsset) Resources.Load (selectedLanguage+"_Language" , typeof(TextAsset));
		
		// La Function pour recuperer le text
		xmlDoc = new XmlDocument();
		xmlDoc.Load(new StringReader(xmlText.text));
		
		if(xmlDoc==null)
		{
			Debug.LogError("Echec de chargement du XML langue");
		}

		// chargement des stats dans le dictionnaire
		statsDic.Add("FR_bestScore", "Meilleur score");
		statsDic.Add("FR_bestDistance", "Plus longue distance");
		statsDic.Add("FR_totalDistance", "Distance totale parcourue");
		statsDic.Add("FR_totalMoney", "Pieces recoltées");
		statsDic.Add("FR_totalTime", "Temps passé");
		statsDic.Add("FR_nbGamePlayed", "Nombre de parties jouées");
		statsDic.Add("FR_nbEnemiesKill", "Nombre d'enemis tues");
		statsDic.Add("FR_nbBrokenWoods", "Nombre de planches cassees");
		

		statsDic.Add("EN_bestScore", "Best score");
		statsDic.Add("EN_bestDistance", "Best distance");
		statsDic.Add("EN_totalDistance", "Total distance");
		statsDic.Add("EN_totalMoney", "Total money earned");
		statsDic.Add("EN_totalTime", "Spent time");
		statsDic.Add("EN_nbGamePlayed", "Number of games played");
		statsDic.Add("EN_nbEnemiesKill", "Number of enemy killed");
		statsDic.Add("EN_nbBrokenWoods", "Number of broken woods");
	}
	
	/// <summary>
	/// Looks up the element whose id matches; returns an empty string when none does.
	/// </summary>
	public string getText(string id)
	{	
		// Chercher par l'Id le Noed XML langue
		XmlElement xmlElem = xmlDoc.GetElementById(id);
		
		string text = string.Empty;
		
		// on test si le noed est correct
		if(xmlElem!=null)
		{
			// On recupere le text dans le noed XML
			text = xmlElem.InnerText;
		}
		
		return text;
	}
}
