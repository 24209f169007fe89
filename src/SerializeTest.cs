/*
 * Serializable data holder; the constructor runs after the field initializers, so money ends at
 * 200, not 300.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SerializeTest 
{	
	public int money = 300;
	public int bestScore = 12;
	public int head=12;

    public SerializeTest() 
	{
		money=200;
	}
}
