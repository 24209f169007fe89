/*
 * Shared static constants for the game: mode, level, event and phase identifiers as strings, a
 * floor height and trap tint colors, plus one global pause flag. Traps multiplies floor numbers by
 * HEIGHT_FLOOR and tints traps with the TRAP colors.
 */
using UnityEngine;

public class GameInfos : MonoBehaviour {

	public static string NORMAL = "NORMAL";
	public static string VIDE = "FREE";
	public static string LOUPGAROU = "LOUPGAROU";
	
	public static string LVL_CAVE = "Cave";
	public static string LVL_HOUSE = "House";
	public static string LVL_WOOD = "Wood";
	public static string LVL_WOOD2 = "Wood2";

	public static string EVT_HOLEIN = "holeIn";
	public static string EVT_HOLEOUT = "holeOut";
	
	public static string EVT_FLOORIN_1 = "floorIn1";
	public static string EVT_FLOORIN_2 = "floorIn2";
	public static string EVT_FLOOROUT_1 = "floorOut1";
	public static string EVT_FLOOROUT_2 = "floorOut2";

	/// <summary>
	/// World units per floor step: Traps turns a BLOCK floor number of 2 into y 100.
	/// </summary>
	public static float HEIGHT_FLOOR = 50f;
	
	public static Color COL_SKYWOOD = new Color(0,246/255.0f,1,1);

	/// <summary>
	/// Channels are written as 0–255 values and divided by 255 into Unity's 0–1 range.
	/// </summary>
	public static Color TRAP_PINK= new Color(248/255f, 11/255f, 94/255f);
	public static Color TRAP_BLUE= new Color( 0, 1, 247/255f);
	public static Color TRAP_GREEN = new Color( 86/255f, 1, 150/255f);
	public static Color TRAP_PURPLE = new Color(33/255f, 235/255f, 0);

	
	public static string PHASE_INTRO = "intro";
	public static string PHASE_GAME = "game";
	public static string PHASE_END = "end";

	/// <summary>
	/// This is static and mutable, so any script can set it and every reader sees the same value.
	/// </summary>
	public static bool isPause = false;

	void Start () {
	
	}
}
