/*
 * Builds a level as a series of patterns of up to 100 columns and hands them out one column at a
 * time. Each pattern is held in parallel arrays: three rows of platform codes, a row of coin
 * heights, a row of numbers, and two rows of enemy and trap description strings. getNewSequence
 * fills fresh arrays for a pattern number under the current difficulty, using small helpers that
 * write into them, and marks the end with -1 in the floor2 row. getNext, getIntro and getNextTuto
 * move the shared position cursor forward and load a new pattern when the cursor reaches that
 * marker or the array length. getEnemies and getTraps read at the same cursor, so they belong
 * after one of those calls, and create must run before any of them so the arrays exist.
 */
using System;
using UnityEngine;
using LitJson;

public class GameSequence : MonoBehaviour {
	/// <summary>
	/// Rows of the loaded pattern, indexed by column. _floor2 is also the end-marker row, where -1
	/// ends the pattern. getNewSequence replaces all of these at once.
	/// </summary>
	int[] _floor2;
	int[] _floor1;
	int[] _hole;
	int[] _gold;
	int[] _piege;
	/// <summary>
	/// Per-column descriptor strings. An element stays null until addEnemy or addTrap appends to
	/// it, and several entries in one column are joined one after another.
	/// </summary>
	string[] _enemy;
	string[] _trap;

	/// <summary>
	/// Added to the coin heights passed to addGold, so coins sit 8 units above a base of 0,
	/// HEIGHT_FLOOR or twice HEIGHT_FLOOR.
	/// </summary>
	float goldDecalage = 8f;

	/// <summary>
	/// Pattern number last picked by getNext, or the step given to getNextTuto. getNext redraws
	/// while its pick equals this value, so the same pattern is not served twice in a row when more
	/// than one exists.
	/// </summary>
	int lastSequence;
	/// <summary>
	/// Pattern counts per difficulty. Each equals the highest case label in the matching branch of
	/// getNewSequence: 12 for 0, 31 for 1, 6 for 2, 19 for 3 and 51 for 4, so getNext can draw any
	/// of them. Difficulty 5 overrides whatever number is drawn.
	/// </summary>
	int nbBegin = 12;
	int nbEasy = 31;
	int nbMiddle = 6;
	int nbHard = 19;
	int nbExpert = 51;
	int nbPlatform = 2;
	/// <summary>
	/// Upper bound of getNext's random draw. Only setDifficulty assigns it, so it stays 0 until
	/// setDifficulty runs.
	/// </summary>
	int nbSequence;

	/// <summary>
	/// Selects the branch in getNewSequence: -1 builds tutorial steps, and 0 to 5 build the graded
	/// pools. Any other value leaves every array blank with no end marker, so 100 empty columns are
	/// served.
	/// </summary>
	public int difficulty = 0;

	/// <summary>
	/// Cursor into the loaded pattern. Each get method increments it before reading; getEnemies and
	/// getTraps read at it without moving it.
	/// </summary>
	int position;

	/// <summary>
	/// Owner passed to create. While building some patterns, getNewSequence calls its addSign and
	/// reads its bandeWidth.
	/// </summary>
	RandomLandscape mainScript;

	void Start() {
	}

	public void generateLevel() {
	}
	
	/// <summary>
	/// 500 is past the 100-entry arrays, so the next getNext, getIntro or getNextTuto call loads a
	/// new pattern instead of continuing this one.
	/// </summary>
	public void forceSequence() {
		position = 500;
	}

	/// <summary>
	/// Builds a first pattern with number -1, which matches no case label, so the current
	/// difficulty's default applies. At the initial difficulty 0 that is an empty pattern whose end
	/// marker sits at column 2.
	/// </summary>
	public void create(RandomLandscape _mainScript) {
		mainScript = _mainScript;
		getNewSequence(-1);
	}

	/// <summary>
	/// Serves blank lead-in columns. It resets difficulty to 0 on every call and reloads with
	/// number -1, which falls to the default case with the marker at 2. Trace from position 0: it
	/// returns column 1, then hits the marker at 2 and returns column 0 of a fresh pattern, then
	/// column 1, and so on.
	/// </summary>
	public int[] getIntro() {
		setDifficulty(0);
		position++;
		// Both tests are needed. The length test covers patterns that never wrote -1 and cursor
		// values forced past the end; the marker test covers the normal end.
		if (position >= _floor2.Length || _floor2 [position] == -1) {
			getNewSequence(-1);
			position = 0;
		}	
		// Column values in fixed order: floor2, floor1, hole, gold, piege. Callers index into the
		// result by this order.
		int[] _return = { _floor2 [position], _floor1 [position], _hole [position], _gold [position], _piege[position] };
		return _return;
	}

	/// <summary>
	/// Stores diff even when it is outside 0 to 5, but only those six values change nbSequence; any
	/// other value keeps the previous count.
	/// </summary>
	public void setDifficulty(int diff) {
		difficulty = diff;
		if (difficulty == 0)
			nbSequence = nbBegin;
		if (difficulty == 1)
			nbSequence = nbEasy;
		if (difficulty == 2)
			nbSequence = nbMiddle;
		if (difficulty == 3)
			nbSequence = nbHard;
		if (difficulty == 4)
			nbSequence = nbExpert;
		if (difficulty == 5)
			nbSequence = nbPlatform;
	}

	/// <summary>
	/// Same effect as forceSequence: 5000 is past the array length, so the next get call draws a
	/// new pattern.
	/// </summary>
	public void forceNewSeq() {
		position = 5000;
	}

	/// <summary>
	/// Moves one column forward and returns it, drawing a new pattern when the current one runs
	/// out. With defaut true the number 500 is used, which matches no case. Difficulties -1 to 2
	/// then give an empty pattern ending at column 2, difficulties 3 and 4 a blank 100-column one,
	/// and difficulty 5 ignores the number.
	/// </summary>
	public int[] getNext(bool defaut = false) {
		position++;
		if (position >= _floor2.Length || _floor2 [position] == -1) {
			int rand;
			if (!defaut) {
				// The int overload of Random.Range excludes the maximum, so rand is 1 to
				// nbSequence. The loop redraws while rand equals lastSequence, unless only one
				// pattern exists. Example: with nbSequence 6 and lastSequence 4, a draw of 4 is
				// discarded until 1, 2, 3, 5 or 6 comes up.
				do {
					rand = UnityEngine.Random.Range (1, nbSequence + 1);
				} while(rand == lastSequence && nbSequence != 1);
			} else {
				rand = 500;
			}
			// Recorded before building so the next refill can avoid this pick. The 500 from defaut
			// is recorded too; no draw can equal it, so the next draw is never rejected.
			lastSequence = rand;
			getNewSequence (rand);
			// Column 0 of the new pattern is returned without checking it for the end marker.
			position = 0;
		}	
		int[] _return = { _floor2 [position], _floor1 [position], _hole [position], _gold [position], _piege[position] };
		return _return;
	}

	/// <summary>
	/// The caller chooses the pattern number (step) instead of a random draw. When difficulty is
	/// -1, steps 1 to 10 match tutorial cases and any other step gives an empty pattern ending at
	/// column 2. The same step is rebuilt each time the pattern runs out, until the caller passes a
	/// different one.
	/// </summary>
	public int[] getNextTuto(int step) {
		position++;
		if (position >= _floor2.Length || _floor2 [position] == -1) {
			lastSequence = step;
			getNewSequence (step);
			position = 0;
		}	
		int[] _return = { _floor2 [position], _floor1 [position], _hole [position], _gold [position], _piege[position] };
		return _return;
	}

	/// <summary>
	/// Enemy descriptor for the column last returned by a get method, or null when that column has
	/// none.
	/// </summary>
	public string getEnemies() {
		return _enemy [position];
	}

	/// <summary>
	/// Trap descriptor for the current column in addTrap's name/p1/p2/p3/p4# form, possibly several
	/// joined together, or null when the column has none.
	/// </summary>
	public string getTraps() {
		return _trap [position];
	}

	/// <summary>
	/// Builds one pattern for numSeq under the current difficulty and replaces all seven row fields
	/// at the end. Every column index passed to the helpers must be 0 to 99, because they write the
	/// arrays directly. Random choices inside a case make each build of the same number differ.
	/// </summary>
	public void getNewSequence(int numSeq) {
		// Shared layout cursor for cases that repeat elements. Cases that never set it leave it at
		// 0, which matters wherever an end column is computed from it.
		int startParam = 0;
		// Fixed pattern capacity; a pattern with no -1 in floor2 runs all 100 columns.
		int length = 100;

		// Fresh zeroed arrays on every build, so nothing from the previous pattern carries over;
		// columns not written stay 0.
		int[] floor2 = new int[length];
		int[] floor1 = new int[length];
		int[] hole = new int[length];
		int[] gold = new int[length];
		int[] piege = new int[length];
		// String rows start with null elements. addTrap and addEnemy append with +=, and C# treats
		// a null operand as empty there, so the first entry needs no setup.
		string[] enemy = new string[length];
		string[] trap = new string[length];

		// Tutorial steps are reached only when difficulty is -1. This if is separate from the
		// else-if chain below, in which no branch matches -1.
		if(difficulty == -1) {
			switch(numSeq) {
			case 1:
				// Steps 1 to 4 each place one four-parameter TUTODOOR at column 5, differ only in
				// the first two strings, and end at column 50.
				trap = addTrap (trap, Traps.TUTODOOR, 5, "40", "30", "false", "0");
				floor2 = endSequence (floor2, 50);
				break;
			case 2:
				trap = addTrap (trap, Traps.TUTODOOR, 5, "-20", "30", "false", "0");
				floor2 = endSequence (floor2, 50);
				break;
			case 3:
				trap = addTrap (trap, Traps.TUTODOOR, 5, "50", "40", "false", "0");
				floor2 = endSequence (floor2, 50);
				break;
			case 4:
				trap = addTrap (trap, Traps.TUTODOOR, 5, "-30", "30", "false", "0");
				floor2 = endSequence (floor2, 50);
				break;
			case 5:
				// Steps 5 and 6 put a barrier and a tutorial door in the same column 5, so addTrap
				// joins both entries into trap[5].
				trap = addTrap (trap, Traps.BARRIER, 5, "0", "0");
				trap = addTrap (trap, Traps.TUTODOOR, 5, "65", "60", "true", "5");
				floor2 = endSequence (floor2, 50);
				break;
			case 6:
				trap = addTrap (trap, Traps.BARRIER, 5, "0", "1");
				trap = addTrap (trap, Traps.TUTODOOR, 5, "95", "60", "true", "0");
				floor2 = endSequence (floor2, 50);
				break;
			case 7:
				floor1 = addPlatform (floor1, 10, 35, false);
				// The HEIGHT_FLOOR-based value is turned into text with +"", because addTrap takes
				// only strings. Step 8 uses twice HEIGHT_FLOOR to match its floor2 platform.
				trap = addTrap (trap, Traps.TUTODOOR, 34, (GameInfos.HEIGHT_FLOOR+10)+"", "50", "true", "5");
				floor2 = endSequence (floor2, 90);
				break;
			case 8:
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 5, 15);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 7, 15);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 9, 15);
				floor2 = addPlatform (floor2, 10, 35, false);
				trap = addTrap (trap, Traps.TUTODOOR, 34, (GameInfos.HEIGHT_FLOOR * 2+10)+"", "50", "true", "5");
				floor2 = endSequence (floor2, 90);
				break;
			case 9:
				trap = addTrap (trap, Traps.DOOR, 5);
				trap = addTrap (trap, Traps.DOOR, 15);
				trap = addTrap (trap, Traps.TUTODOOR, 10, "10", "50", "true", "0");
				floor2 = endSequence (floor2, 90);
				break;
			case 10:
				// addSign runs on the owner while the pattern is being built, before any of its
				// columns are handed out.
				mainScript.addSign("kid");
				floor2 = endSequence (floor2, 60);
				break;
			default:
				// Unknown step numbers fall here and give an empty pattern with floor2[2] = -1, so
				// after a reload only columns 0 and 1 are served.
				floor2 = endSequence (floor2, 2);
				break;
			}
		}

		// Difficulty 0 pool: getNext draws numSeq from 1 to 12 because nbBegin is 12.
		if(difficulty == 0) {
			switch (numSeq) {
			case 1:
				trap = addTrap (trap, Traps.BARRIER, 10, "0", "0");
				trap = addTrap (trap, Traps.BARRIER, 20, "0", "0");
				trap = addTrap (trap, Traps.BARRIER, 40, "0", "0");
				// Each randomBoolean is a separate 50% draw, so the coin rows and the final
				// platform or barrier vary from build to build.
				if (randomBoolean())
					gold = addGold (gold, 22, 40, goldDecalage);
				if (randomBoolean())
					gold = addGold (gold, 42, 60, goldDecalage);
				if (randomBoolean())
					floor1 = addPlatform (floor1, 30, 50, false);
				else
					trap = addTrap (trap, Traps.BARRIER, 60, "0", "0");
				floor2 = endSequence (floor2, 70);
				break;
			case 2:
				floor1 = addPlatform (floor1, 7, 30, false);
				gold = addGold (gold, 8, 30, goldDecalage + GameInfos.HEIGHT_FLOOR);
				// The hole row uses the same start, middle and end codes (2, 1, 3) as the floor
				// rows; here it spans 15 to 25 under the floor1 platform.
				hole = addPlatform (hole, 15, 25, false);
				if (randomBoolean ())
					floor2 = addPlatform (floor2, 14, 30, false);
				floor2 = endSequence (floor2, 40);
				break;
			case 3:
				trap = addTrap (trap, Traps.DOOR, 5);
				trap = addTrap (trap, Traps.DOOR, 25);
				if (randomBoolean ())
					gold = addGold (gold, 9, 24, goldDecalage);
				floor2 = endSequence (floor2, 30);
				break;
			case 4:
				hole = addPlatform (hole, 5, 9, false);
				hole = addPlatform (hole, 33, 37, false);
				if (randomBoolean ())
					gold = addGold (gold, 11, 33, goldDecalage);
				floor2 = endSequence (floor2, 46);
				break;
			case 5:
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 10, 15);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 12, 15);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 14, 15);
				floor2 = addPlatform (floor2, 12, 35, false);
				// The result is not assigned, but addGold writes into the array passed in and
				// returns that same array, so the coins are still kept.
				addGold (gold, 14, 35, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				floor2 = endSequence (floor2, 50);
				break;
			case 6:
				floor1 = addPlatform (floor1, 7, 30, false);
				floor2 = addPlatform (floor2, 7, 30, false);
				if (randomBoolean ())
					gold = addGold (gold, 9, 30, goldDecalage + GameInfos.HEIGHT_FLOOR);
				else
					gold = addGold (gold, 9, 30, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				floor2 = endSequence (floor2, 40);
				break;
			case 7:
				// Repeated hole-and-coin layout. Each pass puts a hole 3 wide at startParam and
				// optional coins from startParam+5 to startParam+24, then advances 23 columns.
				int gapf20 = 3;
				int interf2 = 20;
				startParam = 5;
				// Random.Range is evaluated again at every loop test, so the pass count is not a
				// single draw. Passes 0 and 1 always run, a third runs when the draw at i = 2 is 3
				// (half the time), and i = 3 always stops. startParam therefore ends at 51 or 74.
				for (int i = 0; i < UnityEngine.Random.Range (2, 4); i++) {
					hole = addPlatform (hole, startParam, startParam + gapf20, false);
					if (randomBoolean ())
						gold = addGold (gold, startParam + gapf20 + 2, startParam + gapf20 + 1 + interf2, goldDecalage);
					startParam += interf2 + gapf20;
				}
				if (randomBoolean ()) {
					floor1 = addPlatform (floor1, 7, 20, false);
					if (randomBoolean ())
						floor2 = addPlatform (floor2, 24, 30, false);
				}
				// End marker at the final startParam. The optional floor2 platform 24..30 lies
				// before it, so the marker is not overwritten.
				floor2 = endSequence (floor2, startParam);
				break;
			case 8:
				// startParam, 15 to 29, sets the floor1 length. The barrier sits 2 columns past
				// the platform's end and the pattern ends 15 past it, so at column 44 at most.
				startParam = UnityEngine.Random.Range (15, 30);
				floor1 = addPlatform (floor1, 5, startParam, false);
				trap = addTrap (trap, Traps.BARRIER, startParam + 2, "0", "1");
				if (randomBoolean ())
					gold = addGold (gold, 2, startParam - 3, goldDecalage);
				floor2 = endSequence (floor2, startParam + 15);
				break;
			case 9:
				startParam = 5;
				// Four sweeps at columns 5, 20, 35 and 50, each with a first parameter of 20 to
				// 29. The loop leaves startParam at 65, so the marker lands at 75.
				for (int i = 0; i < 4; i++) {
					trap = addTrap (trap, Traps.SWEEP, startParam, (20 + UnityEngine.Random.Range(0,10))+"");
					if (randomBoolean ())
						gold = addGold (gold, startParam, startParam + 6, goldDecalage + GameInfos.HEIGHT_FLOOR + 5);
					startParam += 15;
				}
				if (randomBoolean ())
					floor1 = addPlatform (floor1, 25, 35, false);
				floor2 = endSequence (floor2, startParam + 10);
				break;
			case 10:
				floor1 = addPlatform (floor1, 5, 25, false);
				gold = addGold (gold, 8, 25, goldDecalage + GameInfos.HEIGHT_FLOOR);
				hole = addPlatform (hole, 15, 52, false);
				floor2 = addPlatform (floor2, 15, 35, false);
				floor2 = addPlatform (floor2, 40, 50, false);
				floor2 = endSequence (floor2, 60);
				break;
			case 11:
				startParam = 5;
				// Each pass places two sweeps, at startParam and startParam+5, and advances 10.
				// With the bound Range(3, 5) redrawn at each test, passes 0 to 2 always run and a
				// fourth runs half the time. startParam ends at 35 or 45, and the marker at 55 or
				// 65.
				for (int i = 0; i < UnityEngine.Random.Range (3, 5); i++) {
					trap = addTrap (trap, Traps.SWEEP, startParam + 5, (45 + GameInfos.HEIGHT_FLOOR)+"");
					trap = addTrap (trap, Traps.SWEEP, startParam, "10");
					startParam += 10;
				}
				if (randomBoolean ())
					gold = addGold (gold, 10, startParam - 4, goldDecalage + GameInfos.HEIGHT_FLOOR);
				// floor1 covers the whole sweep area up to the last startParam; the optional coins
				// stop 4 columns short of it.
				floor1 = addPlatform (floor1, 5, startParam, false);
				floor2 = endSequence (floor2, startParam + 20);
				break;
			case 12:
				floor1 = addPlatform (floor1, 7, 30, false);
				floor2 = addPlatform (floor2, 20, 40, false);
				if (randomBoolean ())
					gold = addGold (gold, 9, 30, goldDecalage + GameInfos.HEIGHT_FLOOR);
				hole = addPlatform (hole, 15, 40, false);
				if (randomBoolean ()) {
					enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 35, 15 + GameInfos.HEIGHT_FLOOR * 2);
					enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 37, 15 + GameInfos.HEIGHT_FLOOR * 2);
					enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 39, 15 + GameInfos.HEIGHT_FLOOR * 2);
				}
				floor2 = endSequence (floor2, 60);
				break;
			default:
				floor2 = endSequence (floor2, 2);
				break;
			}
		} else if(difficulty == 1) {
			// Difficulty 1 pool: numSeq 1 to 31 (nbEasy).
			switch(numSeq) {
			case 1:
				floor1 = addPlatform (floor1, 7, 30, false);
				hole = addPlatform (hole, 25, 40, false);
				// The saw's column is drawn from 10 to 24, somewhere under the floor1 platform
				// 7..30.
				trap = addTrap (trap, Traps.SAW, UnityEngine.Random.Range (10, 25), GameInfos.HEIGHT_FLOOR + "");
				floor2 = addPlatform (floor2, 14, 35, false);
				trap = addTrap (trap, Traps.SAW, 33, (GameInfos.HEIGHT_FLOOR * 2)+"");
				if (randomBoolean ())
					gold = addGold (gold, 16, 27, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				floor2 = endSequence (floor2, 50);
				break;
			case 2:
				floor1 = addPlatform (floor1, 7, 30, false);
				trap = addTrap (trap, Traps.BLOCK, 9, "0");
				trap = addTrap (trap, Traps.BLOCK, 12, "0");
				trap = addTrap (trap, Traps.BLOCK, 15, "0");
				floor2 = addPlatform (floor2, 14, 35, false);
				trap = addTrap(trap, Traps.SAW, 16, (GameInfos.HEIGHT_FLOOR * 2)+"");
				trap = addTrap(trap, Traps.SAW, 20, (GameInfos.HEIGHT_FLOOR * 2)+"");
				trap = addTrap(trap, Traps.SAW, 24, (GameInfos.HEIGHT_FLOOR * 2)+"");
				if (randomBoolean ())
					hole = addPlatform (hole, 20, 45, false);
				floor2 = endSequence (floor2, 50);
				break;
			case 3:
				int gapf0 = 4;
				int inter = 10;
				startParam = 5;
				// Gap 4, spacing 10, each pass advancing 14. With the bound Range(3, 7) redrawn, 3
				// passes always run and each further pass needs a new draw above i, so long runs
				// are rarer than a single draw of 3 to 6 would give. startParam ends between 47
				// and 89.
				for (int i = 0; i < UnityEngine.Random.Range (3, 7); i++) {
					hole = addPlatform (hole, startParam, startParam + gapf0, false);
					if (randomBoolean ())
						gold = addGold (gold, startParam + gapf0 + 2, startParam + gapf0 + 1 + inter, goldDecalage);
					startParam += inter + gapf0;
				}
				if (randomBoolean ()) {
					floor1 = addPlatform (floor1, 7, 20, false);
					if (randomBoolean ())
						floor2 = addPlatform (floor2, 24, 30, false);
				}

				floor2 = endSequence (floor2, startParam);
				break;
			case 4:
				// 2 or 3 barriers at columns 5, 17 and 29. The marker is at startParam*13 + 5,
				// which is 31 or 44.
				startParam = UnityEngine.Random.Range (2, 4);
				for (int i = 0; i < startParam; i++) {
					trap = addTrap (trap, Traps.BARRIER, i * 12 + 5, "0");				
				}
				floor2 = endSequence (floor2, startParam * 12 + startParam + 5);
				break;
			case 5:
				trap = addTrap (trap, Traps.DOOR, 5);
				trap = addTrap (trap, Traps.DOOR, 25);
				trap = addTrap (trap, Traps.BARRIER, 15, "0");
				if (randomBoolean ())
					gold = addGold (gold, 14, 20, goldDecalage + GameInfos.HEIGHT_FLOOR);

				floor2 = endSequence (floor2, 30);
				break;
			case 6:
				floor1 = addPlatform (floor1, 7, 30, false);
				trap = addTrap (trap, Traps.SWEEP, 8, "35");
				trap = addTrap (trap, Traps.SWEEP, 8, "60");
				trap = addTrap (trap, Traps.SWEEP, 25, "35");
				trap = addTrap (trap, Traps.SWEEP, 25, "60");

				// Either a block at 18 or coins from 13 to 25. The addGold result is discarded,
				// but the coins are written into gold in place.
				if (randomBoolean ())
					trap = addTrap (trap, Traps.BLOCK, 18, "0", "0");
				else
					addGold (gold, 13, 26, goldDecalage + GameInfos.HEIGHT_FLOOR);
				hole = addPlatform (hole, 39, 42, false);
				hole = addPlatform (hole, 49, 53, false);
				floor2 = endSequence (floor2, 60);
				break;
			case 7:
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 10, 15);
				floor2 = addPlatform (floor2, 13, 35, false);
				gold = addGold (gold, 15, 35, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				trap = addTrap (trap, Traps.BLOCK, 20, "0");
				trap = addTrap (trap, Traps.BLOCK, 35, "0");
				floor2 = endSequence (floor2, 45);
				break;
			case 8:
			// Walk that lays consecutive platforms: each pass skips 5 columns, then lays a span 5
			// to 19 long. The first span starts at tmp = 5 and so always goes to floor1; later
			// spans go to floor2 or floor1 by coin flip. The walk stops once the end reaches 60,
			// so the last span ends by 83, before the marker at 90.
			int startParamf8 = 0;
			hole = addPlatform(hole, 5, 25, false);
			gold = addGold(gold, 27, 36, goldDecalage);
			hole = addPlatform(hole, 35, 60, false);
			do {
				startParamf8 += 5;
				int tmp = startParamf8;
				startParamf8 += UnityEngine.Random.Range (5, 20);
				if (randomBoolean () && tmp > 5)
					floor2 = addPlatform(floor2, tmp, startParamf8, false);
				else
					floor1 = addPlatform(floor1, tmp, startParamf8, false);
			} while(startParamf8 < 60);
			floor2 = endSequence(floor2, 90);

			break;
			case 9:
				trap = addTrap (trap, Traps.SWEEP, 5, "40");
				trap = addTrap (trap, Traps.SWEEP, 20, "10");
				trap = addTrap (trap, Traps.SWEEP, 20, "120");
				trap = addTrap (trap, Traps.SWEEP, 35, "40");
				if (randomBoolean ())
					hole = addPlatform (hole, 20, 24, false);
				else
					gold = addGold (gold, 20, 26, goldDecalage + GameInfos.HEIGHT_FLOOR);
				floor2 = endSequence (floor2, 50);
				break;
			case 10:
				floor1 = addPlatform (floor1, 22, 30, false);
				if (randomBoolean ())
					hole = addPlatform (hole, 24, 28, false);
				trap = addTrap (trap, Traps.BARRIER, 5, "0", "0");
				trap = addTrap (trap, Traps.BARRIER, 20, "0", "0");
				trap = addTrap (trap, Traps.BARRIER, 35, "0", "1");
				floor2 = endSequence (floor2, 50);
				break;
			case 11:
				mainScript.addSign("mine");					
				floor1 = addPlatform (floor1, 5, 60, false);
				for (int i = 0; i < 4; i++) {
					// With int arguments Random.Range returns a whole number from -40 to 39. Both
					// sweeps in a column share it, which keeps their parameters 70 apart.
					float rand = UnityEngine.Random.Range (-40, 40);
					trap = addTrap(trap, Traps.SWEEP, i * 10 + 10, (-30 + GameInfos.HEIGHT_FLOOR + rand)+"");
					trap = addTrap(trap, Traps.SWEEP, i * 10 + 10, (40 + GameInfos.HEIGHT_FLOOR + rand)+"");
				}
				hole = addPlatform (hole, 8, 55, false);
				if (randomBoolean ())
					gold = addGold (gold, 45, 55, goldDecalage + GameInfos.HEIGHT_FLOOR);
				floor2 = endSequence (floor2, 70);
				break;
			case 12:
				hole = addPlatform (hole, 8, 49, false);
				floor1 = addPlatform (floor1, 7, 12, false);
				floor1 = addPlatform (floor1, 17, 22, false);
				floor1 = addPlatform (floor1, 27, 32, false);
				floor1 = addPlatform (floor1, 37, 42, false);

				floor2 = endSequence (floor2, 55);
				break;
			case 13:
				hole = addPlatform (hole, 7, 20, false);
				hole = addPlatform (hole, 30, 35, false);
				if (randomBoolean ())
					gold = addGold (gold, 22, 30, goldDecalage);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 10, 0);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 12, 0);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 14, 0);
				trap = addTrap (trap, Traps.SAW, 35, (GameInfos.HEIGHT_FLOOR * 2)+"");
				floor2 = addPlatform (floor2, 13, 35, false);
				floor2 = endSequence (floor2, 50);
				break;
			case 14:
				mainScript.addSign("kid");
				hole = addPlatform (hole, 3, 25, false);
				floor1 = addPlatform (floor1, 7, 20, false);
				trap = addTrap (trap, Traps.SAW, 14, (GameInfos.HEIGHT_FLOOR * 1)+"");
				floor2 = addPlatform (floor2, 24, 35, false);
				trap = addTrap (trap, Traps.SAW, 35, (GameInfos.HEIGHT_FLOOR * 2)+"");
				floor1 = addPlatform (floor1, 40, 50, false);
				if (randomBoolean ())
					gold = addGold (gold, 28, 45, goldDecalage);
				else
					trap = addTrap (trap, Traps.BARRIER, 39, "0", "0");
				hole = addPlatform (hole, 45, 55, false);
				floor2 = endSequence (floor2, 70);
				break;
			case 15:
				startParam = UnityEngine.Random.Range (3, 7);
				for (int i = 0; i < startParam; i++) {
					// For pass i, floor1 spans 7+10i..10+10i and floor2 spans 15+10i..18+10i. With
					// 3 to 6 passes the last floor2 end is at most 68, and the marker at
					// startParam*10 + 20 falls between 50 and 80.
					floor1 = addPlatform (floor1, 7 + i * 10, 10 + i * 10, false);
					floor2 = addPlatform (floor2, 15 + i * 10, 18 + i * 10, false);
					if (randomBoolean ())
						trap = addTrap (trap, Traps.SWEEP, 11 + i * 10, "40");
					else
						trap = addTrap (trap, Traps.SWEEP, 10 + i * 10, "80");
				}
				trap = addTrap (trap, Traps.BARRIER, 6, "0", "0");
				if (randomBoolean ())
					gold = addGold (gold, 30, startParam * 10, goldDecalage);
				floor2 = endSequence (floor2, startParam * 10 + 20);
				break;
			case 16:
				hole = addPlatform (hole, 5, 10, false);
				trap = addTrap (trap, Traps.DOOR, 20);
				if (randomBoolean ())
					gold = addGold (gold, 12, 20, goldDecalage);
				hole = addPlatform (hole, 25, 30, false);
				// startParam was never set in this case, so it is still 0 and the marker lands at
				// column 40.
				floor2 = endSequence (floor2, startParam * 10 + 40);
				break;
			case 17:
				hole = addPlatform (hole, 5, 40, false);
				trap = addTrap (trap, Traps.WHEELS, 20);
				trap = addTrap (trap, Traps.WHEELS, 24);
				trap = addTrap (trap, Traps.WHEELS, 28);
				floor1 = addPlatform (floor1, 8, 35, false);
				floor2 = endSequence (floor2, 45);
				break;
			case 18:
				// 2 or 3 pairs of moving sweeps at columns 20, 30 and 40, one of each pair at 40
				// and the other at 70 or 100. The hole and floor1 lengths and the marker (40 or
				// 50) all follow startParam.
				startParam = UnityEngine.Random.Range (2, 4);
				float pos;
				if (randomBoolean ())
					pos = 70;
				else
					pos = 100;
				for (int i = 0; i < startParam; i++) {
					trap = addTrap (trap, Traps.MOVINGSWEEP, 20 + i * 10, "40", "0", "0");
					trap = addTrap (trap, Traps.MOVINGSWEEP, 20 + i * 10, pos+"", "0", "0");
				}
				hole = addPlatform (hole, 5, startParam * 10, false);
				floor1 = addPlatform (floor1, 8, startParam * 10 + 15, false);
				if (randomBoolean ())
					gold = addGold (gold, 8, 20, goldDecalage + GameInfos.HEIGHT_FLOOR);
				floor2 = endSequence (floor2, startParam * 10 + 20);
				break;
			case 19:
				mainScript.addSign("kid");
				trap = addTrap (trap, Traps.MOVINGSAW, 35, GameInfos.HEIGHT_FLOOR+"", "2", "27");
				trap = addTrap (trap, Traps.SWEEP, 28, "100");
				trap = addTrap (trap, Traps.SWEEP, 28, "70");
				// The return value is dropped, but addTrap changes an element of the same array,
				// so the barrier is still stored.
				addTrap (trap, Traps.BARRIER, 10, "0");
				floor1 = addPlatform (floor1, 8, 35, false);
				floor2 = endSequence (floor2, 60);
				break;
			case 20:
				trap = addTrap (trap, Traps.MOVINGSAW, 35, GameInfos.HEIGHT_FLOOR+"", "2", "27");
				trap = addTrap (trap, Traps.MOVINGSAW, 45, (GameInfos.HEIGHT_FLOOR * 2)+"", "2", "25");
				addTrap (trap, Traps.BARRIER, 10, "0");
				floor1 = addPlatform (floor1, 8, 35, false);
				floor2 = addPlatform (floor2, 20, 45, false);
				floor2 = endSequence (floor2, 60);
				if (randomBoolean ())
					gold = addGold (gold, 48, 59, goldDecalage);
				else
					hole = addPlatform (hole, 40, 53, false);
				break;
			case 21:
				trap = addTrap (trap, Traps.LASER, 10, "30", "80", "0", "4");
				trap = addTrap (trap, Traps.LASER, 20, "0", "50", "0", "4");
				trap = addTrap (trap, Traps.LASER, 44, GameInfos.HEIGHT_FLOOR + " ", "50", "-90", "0");
				trap = addTrap (trap, Traps.LASER, 54, GameInfos.HEIGHT_FLOOR + " ", "50", "-90", "0");
				floor1 = addPlatform (floor1, 20, 40, false);
				floor2 = endSequence (floor2, 60);
				break;
			case 22:
				trap = addTrap (trap, Traps.LASER, 5, "40", "80", "0", "0");
				addTrap (trap, Traps.BARRIER, 13, "0");
				if (randomBoolean ())
					gold = addGold (gold, 10, 18, goldDecalage + GameInfos.HEIGHT_FLOOR);
				trap = addTrap (trap, Traps.LASER, 21, "40", "80", "0", "0");
				floor2 = endSequence (floor2, 30);
				break;
			case 23:
				startParam = UnityEngine.Random.Range (3, 5);
				int gaplaser = 8;
				for (int i = 0; i < startParam; i++) {
					// Lasers alternate every 8 columns. With 3 passes they sit at 5, 21, 37 and
					// 13, 29, 45, with the marker at 58; with 4 passes 53 and 61 are added and the
					// marker moves to 74.
					trap = addTrap (trap, Traps.LASER, 5 + i * (gaplaser * 2), "40", "80", "0", "0");
					trap = addTrap (trap, Traps.LASER, 5 + gaplaser + i * (gaplaser * 2), "0", "50", "0", "0");
				}
				floor2 = endSequence (floor2, startParam * (gaplaser * 2) + 10);
				break;
			case 24:
				mainScript.addSign("kid");					
				floor1 = addPlatform (floor1, 5, 30, false);
				addTrap (trap, Traps.BARRIER, 7, "0");
				trap = addTrap (trap, Traps.LASER, 14, GameInfos.HEIGHT_FLOOR+"", "60", "0", "0");
				floor2 = addPlatform (floor2, 26, 45, false);
				trap = addTrap (trap, Traps.LASER, 49, (GameInfos.HEIGHT_FLOOR * 2 + 15)+"", "90", "0", "0");
				if (randomBoolean ())
					gold = addGold (gold, 30, 45, goldDecalage);
				else
					hole = addPlatform (hole, 30, 47, false);
				floor2 = endSequence (floor2, 60);
				break;
			case 25:
				// Random.Range(3, 4) with ints can only return 3, so there are always three pairs
				// at columns 5, 20 and 35, and the marker is at 60.
				startParam = UnityEngine.Random.Range (3, 4);
				for (int i = 0; i < startParam; i++) {
					// Each pair shares one offset from 0 to 79, so the two lasers' first
					// parameters stay 150 apart.
					int rand = UnityEngine.Random.Range (0, 80);
					trap = addTrap (trap, Traps.LASER, 5 + i * 15, (-rand)+"", "80", "0", "0");
					trap = addTrap (trap, Traps.LASER, 5 + i * 15, (150 - rand)+"", "80", "0", "0");
				}
				floor2 = endSequence (floor2, startParam * 20);
				break;
			case 26:
				startParam = UnityEngine.Random.Range (3, 4);
				for (int i = 0; i < startParam; i++) {
					// Three lasers at columns 0, 10 and 20. The second parameter is the owner's
					// bandeWidth times 5; the first is half of HEIGHT_FLOOR.
					trap = addTrap (trap, Traps.LASER, 10 * i, (GameInfos.HEIGHT_FLOOR * 0.5f)+"", (mainScript.bandeWidth * 5)+"", "90", "0");
				}
				floor1 = addPlatform (floor1, 5, startParam * 10, false);
				gold = addGold (gold, 5, startParam * 10, goldDecalage + GameInfos.HEIGHT_FLOOR);
				floor2 = endSequence (floor2, 15 + startParam * 10);
				break;
			case 27:
				startParam = UnityEngine.Random.Range (3, 7);
				for (int i = 0; i < startParam; i++) {
					// The float overload gives the first parameter (-10 to 50), and an int
					// multiplier of 2 to 5 scales bandeWidth. This makes 3 to 6 lasers, 10 columns
					// apart from column 0, with the marker at startParam*10.
					trap = addTrap (trap, Traps.LASER, 10 * i, UnityEngine.Random.Range (-10f, 50f)+"", (UnityEngine.Random.Range (2, 6)*mainScript.bandeWidth)+"", "0", "0");
				}
				floor2 = endSequence (floor2, startParam * 10);
				break;
			case 28:
				floor2 = endSequence (floor2, 5);
				break;
			case 29:
				mainScript.addSign("rocket");
				startParam = 2;
				trap = addTrap (trap, Traps.BARRIER, 6, "0", "0");
				floor1 = addPlatform (floor1, 7, 20, false);
				for (int i = 0; i < startParam; i++) {
					// Two rockets: one at column 35 with parameter 46 and one at column 40 with
					// parameter 58.
					trap = addTrap (trap, Traps.ROCKET, 20 + ((i+3)*5), (10 + ((i+3)*12))+"");
				}
				floor2 = endSequence (floor2, 50);
				break;
			case 30:
				// Pattern 30 builds the same layout as pattern 15.
				goto case 15;
			case 31:
				startParam = 5;
				for (int i = 0; i < UnityEngine.Random.Range (3, 5); i++) {
					trap = addTrap (trap, Traps.SWEEP, startParam + 5, (5 + GameInfos.HEIGHT_FLOOR)+"");
					trap = addTrap (trap, Traps.SWEEP, startParam, "5");
					startParam += 10;
				}
				floor2 = endSequence (floor2, startParam);
				break;
			default:
				floor2 = endSequence (floor2, 2);
				break;
			}
		} else if(difficulty == 2) {
			// Difficulty 2 pool: numSeq 1 to 6 (nbMiddle).
			switch(numSeq) {
			case 1:
				floor1 = addPlatform (floor1, 7, 28, false);
				trap = addTrap (trap, Traps.WHEELS, 20);
				trap = addTrap (trap, Traps.WHEELS, 25);
				floor2 = endSequence (floor2, 40);
				break;
			case 2:
				trap = addTrap (trap, Traps.ROCKET, 10);
				floor1 = addPlatform (floor1, 4, 14, false);
				trap = addTrap (trap, Traps.ROCKET, 25);
				floor1 = addPlatform (floor1, 22, 30, false);
				trap = addTrap (trap, Traps.ROCKET, 40);
				floor2 = endSequence (floor2, 50);
				break;
			case 3:
				trap = addTrap (trap, Traps.BLOCK, 10, "0");
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 13, 15);
				trap = addTrap (trap, Traps.BLOCK, 16, "0");
				floor2 = addPlatform (floor2, 18, 35, false);
				floor2 = endSequence (floor2, 45);
				break;
			case 4:
				startParam = 3;

				hole = addPlatform (hole, 5, 25, false);
				hole = addPlatform (hole, 35, 60, false);
				// Same platform walk as difficulty 1 pattern 8, but starting from 3 with spans of
				// 3 to 5. The first span starts at 8, and the tmp > 9 test keeps it on floor1; the
				// last span ends by 69.
				do {
					startParam += 5;
					int tmp = startParam;
					startParam += UnityEngine.Random.Range (3, 6);
					if (randomBoolean () && tmp > 9)
						floor2 = addPlatform (floor2, tmp, startParam, false);
					else
						floor1 = addPlatform (floor1, tmp, startParam, false);
				} while(startParam < 60);
				floor2 = endSequence (floor2, 90);

				break;
			case 5:
				floor1 = addPlatform (floor1, 7, 30, false);
				// The bound is redrawn at each test from 5 to 9, so there are always at least 5
				// sweeps, at 5, 13, 21, 29 and 37. Each height parameter is 20, HEIGHT_FLOOR + 20
				// or twice HEIGHT_FLOOR + 20.
				for (int i = 0; i < UnityEngine.Random.Range (5, 10); i++) {
					trap = addTrap (trap, Traps.SWEEP, i* 8 + 5, (UnityEngine.Random.Range (0, 3) * GameInfos.HEIGHT_FLOOR + 20)+"");
				}
				floor2 = endSequence (floor2, 90);

				break;
			case 6:
				trap = addTrap (trap, Traps.BARRIER, 10, "0");
				enemy = addEnemy (enemy, Enemy.BLUEGHOST, 13, 15);
				trap = addTrap (trap, Traps.BLOCK, 16, "0");
				gold = addGold (gold, 19, 23, goldDecalage);
				floor2 = endSequence (floor2, 25);
				break;
			default:
				floor2 = endSequence (floor2, 2);
				break;
			}
		} else if(difficulty == 3) {
			// Difficulty 3 pool: numSeq 1 to 19 (nbHard). The case labels are listed in descending
			// order, but they select the same way.
			switch(numSeq) {
			// Patterns 19 and 18 write no end marker, so they run the full 100 columns.
			case 19:
				floor1 = addPlatform(floor1, 7, 30, false);
				trap = addTrap(trap, Traps.WALL, 18, "50");
				trap = addTrap(trap, Traps.WALL, 33, "30");
				hole = addPlatform(hole, 38, 42, false);
				hole = addPlatform(hole, 49, 53, false);
				floor1 = addPlatform(floor1, 61, 63, false);
				floor2 = addPlatform(floor2, 70, 83, false);
				floor2 = addPlatform(floor2, 90, 95, false);
				trap = addTrap(trap, Traps.BLOCK, 59, "0");
				trap = addTrap(trap, Traps.BLOCK, 63, "0");
				trap = addTrap(trap, Traps.BLOCK, 67, "0");
				trap = addTrap(trap, Traps.BLOCK, 71, "0");
				break;
			case 18:
				floor1 = addPlatform(floor1, 7, 28, false);
				trap = addTrap(trap, Traps.BLOCK, 4, "0");
				gold = addGold(gold, 13, 23, goldDecalage);
				trap = addTrap(trap, Traps.WALL, 30, "30");
				floor2 = addPlatform(floor2, 14, 46, false);
				trap = addTrap(trap, Traps.WALL, 50, "100");
				floor1 = addPlatform(floor1, 40, 55, false);
				trap = addTrap(trap, Traps.WALL, 58, "30");
				trap = addTrap(trap, Traps.WHEELS, 67);
				floor1 = addPlatform(floor1, 62, 72, false);
				hole = addPlatform(hole, 65, 80, false);
				break;
			case 17:
				floor1 = addPlatform(floor1, 7, 28, false);
				trap = addTrap(trap, Traps.WHEELS, 20);
				trap = addTrap(trap, Traps.WHEELS, 25);
				floor2 = endSequence(floor2, 40);
				break;
			case 16:
				floor1 = addPlatform(floor1, 7, 28, false);
				trap = addTrap(trap, Traps.DOOR, 32);
				floor2 = endSequence(floor2, 60);
				break;
			case 15:
				trap = addTrap(trap, Traps.DOOR, 5);
				trap = addTrap(trap, Traps.BARRIER, 11, "0");
				trap = addTrap(trap, Traps.BARRIER, 20, "0");
				trap = addTrap(trap, Traps.BARRIER, 32, "0");
				floor2 = endSequence(floor2, 60);
				break;
			case 14:
				trap = addTrap(trap, Traps.BLOCK, 5, "0");
				floor1 = addPlatform(floor1, 7, 20, false);
				hole = addPlatform(hole, 9, 24, false);
				trap = addTrap(trap, Traps.BLOCK, 30, "0");
				hole = addPlatform(hole, 32, 45, false);
				floor1 = addPlatform(floor1, 33, 40, false);
				floor2 = endSequence(floor2, 60);
				break;
			case 13:
				trap = addTrap(trap, Traps.BARRIER, 10, "0");
				trap = addTrap(trap, Traps.BARRIER, 25, "0");
				trap = addTrap(trap, Traps.BARRIER, 38, "0");
				floor2 = endSequence(floor2, 90);
				break;
			case 12:
				trap = addTrap (trap, Traps.ROCKET, 5);
				floor1 = addPlatform (floor1, 4, 14, false);
				trap = addTrap (trap, Traps.ROCKET, 20);
				floor1 = addPlatform (floor1, 22, 30, false);
				trap = addTrap (trap, Traps.ROCKET, 40);
				floor2 = endSequence (floor2, 50);
				break;
			case 11:
				floor1 = addPlatform (floor1, 4, 20, false);
				trap = addTrap (trap, Traps.SAW, 20, GameInfos.HEIGHT_FLOOR+"");
				floor2 = addPlatform (floor2, 14, 30, false);
				trap = addTrap (trap, Traps.ROCKET, 30);
				floor2 = endSequence (floor2, 40);
				break;
			case 10:
				hole = addPlatform (hole, 5, 20, false);
				floor1 = addPlatform (floor1, 9, 16, false);
				gold = addGold (gold, 10, 16, GameInfos.HEIGHT_FLOOR + goldDecalage);
				floor2 = endSequence (floor2, 25);
				break;
			case 9:
				hole = addPlatform (hole, 5, 10, false);
				gold = addGold (gold, 5, 28, GameInfos.HEIGHT_FLOOR + goldDecalage);
				floor2 = endSequence (floor2, 30);
				break;
			case 8:
				floor1 = addPlatform (floor1, 4, 10, false);
				floor2 = addPlatform (floor2, 14, 35, false);
				gold = addGold (gold, 15, 35, GameInfos.HEIGHT_FLOOR*2 + goldDecalage);
				floor2 = endSequence (floor2, 50);
				break;
			case 7:
				trap = addTrap (trap, Traps.BARRIER, 10, "0");
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 13, 15);
				trap = addTrap (trap, Traps.BLOCK, 16, "0");
				floor2 = addPlatform (floor2, 18, 35, false);
				floor2 = endSequence (floor2, 45);
				break;
			case 6:
				int gapf7 = 3;
				int inter7 = 7;
				floor1 = addPlatform (floor1, 4, 10, false);
				startParam = 14;
				// Floor2 steps 3 wide, one every 10 columns from 14. Passes 0 to 4 always run, and
				// a sixth runs when the redraw at i = 5 gives 6, so the marker sits at 64 or 74.
				for (int i = 0; i < UnityEngine.Random.Range (5, 7); i++) {
					floor2 = addPlatform (floor2, startParam, startParam + gapf7, false);
					startParam += inter7 + gapf7;
				}
				floor2 = endSequence (floor2, startParam);
				break;
			case 5:
				trap = addTrap(trap, Traps.BARRIER, 10, "0");
				enemy = addEnemy (enemy, Enemy.BLUEGHOST, 13, 15);
				trap = addTrap(trap, Traps.BLOCK, 16, "0");
				gold = addGold (gold, 19, 23, goldDecalage);
				floor2 = endSequence (floor2, 25);
				break;
			case 4:
				int gapf4 = 5;
				int inter4 = 10;
				startParam = 5;
				// Holes 5 wide every 15 columns from 5. The redrawn bound gives 3 to 6 passes, and
				// the marker lands between 50 and 95.
				for (int i = 0; i < UnityEngine.Random.Range (3, 7); i++) {
					hole = addPlatform (hole, startParam, startParam + gapf4, false);
					startParam += inter4 + gapf4;
				}
				floor2 = endSequence (floor2, startParam);
				break;
			case 3:
				hole = addPlatform (hole, 5, 20, false);
				floor1 = addPlatform (floor1, 7, 18, false);
				hole = addPlatform (hole, 30, 45, false);
				floor1 = addPlatform (floor1, 32, 41, false);
				if (randomBoolean ())
					enemy = addEnemy (enemy, Enemy.BLUEGHOST, 25, 15);
				floor2 = endSequence (floor2, 50);
				break;
			case 2:
				hole = addPlatform (hole, 5, 40, false);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 10, 0);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 12, 0);
				floor2 = addPlatform (floor2, 15, 35, false);
				if (randomBoolean ())
					enemy = addEnemy (enemy, Enemy.BLUEGHOST, 35, GameInfos.HEIGHT_FLOOR * 2 + 15);
				floor2 = endSequence (floor2, 50);
				break;
			case 1:
				floor1 = addPlatform (floor1, 4, 20, false);
				trap = addTrap (trap, Traps.SAW, 20, GameInfos.HEIGHT_FLOOR+"");
				hole = addPlatform (hole, 8, 30, false);
				floor2 = addPlatform (floor2, 14, 30, false);
				trap = addTrap (trap, Traps.SAW, 30, (GameInfos.HEIGHT_FLOOR * 2)+"");
				floor2 = endSequence (floor2, 40);
				break;
			default:
				// Numbers outside 1 to 19, such as 500 from getNext(true), leave all arrays blank
				// with no marker, so 100 empty columns are served.
				break;
			}
		} else if(difficulty == 4) {
			// Difficulty 4 pool: numSeq 1 to 51 (nbExpert).
			switch(numSeq) {
			case 1:
				trap = addTrap(trap, Traps.BARRIER, 10, "0", "0");
				trap = addTrap(trap, Traps.BARRIER, 25, "0", "0");
				trap = addTrap(trap, Traps.BARRIER, 40, "0", "0");
				if (randomBoolean ())
					trap = addTrap (trap, Traps.SWEEP, 15, 60+"");
				if (randomBoolean ())
					trap = addTrap (trap, Traps.SWEEP, 30, 60+"");
				if (randomBoolean ())
					trap = addTrap (trap, Traps.SWEEP, 45, 60+"");
				if (randomBoolean ())
					gold = addGold (gold, 42, 60, goldDecalage);
				if (randomBoolean ())
					floor1 = addPlatform (floor1, 30, 50, false);
				else
					trap = addTrap (trap, Traps.BARRIER, 60, "0", "0");
				floor2 = endSequence (floor2, 70);
				break;
			case 2:
				floor1 = addPlatform (floor1, 10, 20, false);
				gold = addGold (gold, 12, 20, goldDecalage + GameInfos.HEIGHT_FLOOR);
				hole = addPlatform (hole, 4, 30, false);
				if (randomBoolean ())
					floor2 = addPlatform (floor2, 14, 30, false);
				else {
					trap = addTrap (trap, Traps.SWEEP, 15, (GameInfos.HEIGHT_FLOOR * 2 - 10)+"");
					trap = addTrap (trap, Traps.SWEEP, 11, (GameInfos.HEIGHT_FLOOR * 2 - 10)+"");
				}
				floor2 = endSequence (floor2, 40);
				break;
			case 3:
				// Patterns 3, 6, 10, 13, 28 and 31 are short empty stretches ending at column 5.
				floor2 = endSequence (floor2, 5);
				break;
			case 4:
				int gapf10 = 6;
				int inter10 = 10;
				startParam = 5;
				// Gap 6, spacing 10, start 5. As the bound is redrawn there are 2 or 3 passes,
				// each advancing 16, so the marker lands at 37 or 53; pattern 7 repeats this
				// layout.
				for (int i = 0; i < UnityEngine.Random.Range (2, 4); i++) {
					hole = addPlatform (hole, startParam, startParam + gapf10, false);
					if (randomBoolean ())
						gold = addGold (gold, startParam + gapf10 + 2, startParam + gapf10 + 1 + inter10, goldDecalage);
					startParam += inter10 + gapf10;
				}
				if (randomBoolean ()) {
					floor1 = addPlatform (floor1, 7, 20, false);
					if (randomBoolean ())
						floor2 = addPlatform (floor2, 24, 30, false);
				}
				floor2 = endSequence (floor2, startParam);
				break;
			case 5:
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 10, 15);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 12, 15);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 14, 15);
				trap = addTrap (trap, Traps.SWEEP, 39, 70+"");
				trap = addTrap (trap, Traps.SWEEP, 43, 35+"");
				trap = addTrap (trap, Traps.SWEEP, 50, 70+"");
				trap = addTrap (trap, Traps.SWEEP, 54, 35+"");
				floor2 = addPlatform (floor2, 12, 35, false);
				if (randomBoolean ())
					addGold (gold, 14, 35, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				hole = addPlatform (hole, 16, 47, false);
				floor2 = endSequence (floor2, 70);
				break;
			case 6:
				floor2 = endSequence (floor2, 5);
				break;
			case 7:
				int gapf = 6;
				int inter = 10;
				startParam = 5;
				for (int i = 0; i < UnityEngine.Random.Range (2, 4); i++) {
					hole = addPlatform (hole, startParam, startParam + gapf, false);
					if (randomBoolean ())
						gold = addGold (gold, startParam + gapf + 2, startParam + gapf + 1 + inter, goldDecalage);
					startParam += inter + gapf;
				}
				if (randomBoolean ()) {
					floor1 = addPlatform (floor1, 7, 20, false);
					if (randomBoolean ())
						floor2 = addPlatform (floor2, 24, 30, false);
				}
				floor2 = endSequence (floor2, startParam);
				break;
			case 8:
				// Patterns 8 and 12 reuse pattern 17's layout.
				goto case 17;
			case 9:
				startParam = 5;
				// Each pass places a 3-wide hole under a low sweep, with a second sweep 8 columns
				// on, then advances 17. The 3 or 4 passes end at 56 or 73.
				for (int i = 0; i < UnityEngine.Random.Range (3, 5); i++) {
					trap = addTrap (trap, Traps.SWEEP, startParam + 8, (5 + GameInfos.HEIGHT_FLOOR)+"");
					trap = addTrap (trap, Traps.SWEEP, startParam, "5");
					hole = addPlatform (hole, startParam, startParam + 3, false);
					startParam += 17;
				}
				floor2 = endSequence (floor2, startParam);
				break;
			case 10:
				floor2 = endSequence (floor2, 5);
				break;
			case 11:
				startParam = 5;
				// The bound Range(2, 5) is redrawn at each test. 2 passes always run, a third runs
				// when the draw at i = 2 is above 2, and a fourth when the draw at i = 3 is 4.
				for (int i = 0; i < UnityEngine.Random.Range (2, 5); i++) {
					trap = addTrap (trap, Traps.SWEEP, startParam + 5, (45 + GameInfos.HEIGHT_FLOOR)+"");
					trap = addTrap (trap, Traps.SWEEP, startParam, "10");
					startParam += 10;
				}
				if (randomBoolean ())
					trap = addTrap (trap, Traps.SWEEP, startParam + 6, "30");
				if (randomBoolean ())
					gold = addGold (gold, 10, startParam - 4, goldDecalage + GameInfos.HEIGHT_FLOOR);
				hole = addPlatform (hole, 3, startParam + 3, false);
				floor1 = addPlatform (floor1, 5, startParam, false);
				floor2 = endSequence (floor2, startParam + 20);
				break;
			case 12:
				goto case 17;
			case 13:
				floor2 = endSequence (floor2, 5);
				break;
			case 14:
				floor1 = addPlatform (floor1, 6, 20, false);
				hole = addPlatform (hole, 2, 25, false);
				floor2 = addPlatform (floor2, 25, 32, false);
				if (randomBoolean ()) {
					trap = addTrap (trap, Traps.SAW, 26, (GameInfos.HEIGHT_FLOOR * 2)+"");
					trap = addTrap (trap, Traps.SAW, 30, (GameInfos.HEIGHT_FLOOR * 2)+"");
				} else
					gold = addGold (gold, 25, 33, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				floor2 = endSequence (floor2, 50);
				break;
			case 15:
				// Here startParam is the length parameter of the middle lasers, 40 to 79, not a
				// column. The longer variant adds two lasers and coins and ends at 74 instead of
				// 50.
				startParam = UnityEngine.Random.Range (40, 80);
				trap = addTrap (trap, Traps.LASER, 17, "30", "80", "0", "0");
				trap = addTrap (trap, Traps.LASER, 29, "0", startParam+"", "0", "0");
				trap = addTrap (trap, Traps.LASER, 41, "30", "80", "0", "0");
				if (randomBoolean ())
					gold = addGold (gold, 5, 15, goldDecalage);
				if (randomBoolean ()) {
					trap = addTrap (trap, Traps.LASER, 53, "0", startParam+"", "0", "0");
					trap = addTrap (trap, Traps.LASER, 65, "30", "80", "0", "0");
					gold = addGold (gold, 65, 75, goldDecalage);
					floor2 = endSequence (floor2, 74);
				} else {
					floor2 = endSequence (floor2, 50);
				}
				break;
			case 16:
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 10, 15);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 13, 15);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 16, 15);
				trap = addTrap (trap, Traps.LASER, 18, "40", "80", "0", "0");
				floor2 = addPlatform (floor2, 23, 40, false);
				hole = addPlatform (hole, 23, 26, false);
				if (randomBoolean ())
					gold = addGold (gold, 30, 42, goldDecalage);
				else
					gold = addGold (gold, 26, 38, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				floor2 = endSequence (floor2, 60);
				break;
			case 17:
				int gapf17 = 8;
				int inter17 = 13;
				startParam = 5;
				// Gap 8, spacing 13, starting at 5 and advancing 21 per pass, so 2 or 3 passes end
				// at 47 or 68. Each pass's coins run from startParam+10 to startParam+22, which
				// addGold turns into 6 coins.
				for (int i = 0; i < UnityEngine.Random.Range (2, 4); i++) {
					hole = addPlatform (hole, startParam, startParam + gapf17, false);
					if (randomBoolean ())
						gold = addGold (gold, startParam + gapf17 + 2, startParam + gapf17 + 1 + inter17, goldDecalage);
					if (randomBoolean ())
						trap = addTrap (trap, Traps.SWEEP, startParam + 2, UnityEngine.Random.Range(0,30)+"");
					startParam += inter17 + gapf17;
				}
				if (randomBoolean ()) {
					floor1 = addPlatform (floor1, 10, 25, false);
					if (randomBoolean ())
						floor2 = addPlatform (floor2, 24, 44, false);
				}
				floor2 = endSequence (floor2, startParam);
				break;
			case 18:
				floor1 = addPlatform (floor1, 4, 30, false);
				trap = addTrap (trap, Traps.SAW, 4, GameInfos.HEIGHT_FLOOR+"");
				trap = addTrap (trap, Traps.SAW, 30, GameInfos.HEIGHT_FLOOR+"");
				hole = addPlatform (hole, 12, 30, false);
				floor2 = addPlatform (floor2, 20, 45, false);
				trap = addTrap (trap, Traps.SAW, 45, (GameInfos.HEIGHT_FLOOR * 2)+"");
				if (randomBoolean ())
					gold = addGold (gold, 22, 40, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				else if (randomBoolean ())
					gold = addGold (gold, 10, 29, goldDecalage + GameInfos.HEIGHT_FLOOR);
				floor2 = endSequence (floor2, 80);
				break;
			case 19:
				startParam = 0;
				// Barriers at 17*i, the first at column 0, with optional coins between them. 2 or
				// 3 passes put the marker at 54 or 71.
				for (int i = 0; i < UnityEngine.Random.Range (2, 4); i++) {
					trap = addTrap (trap, Traps.BARRIER, 17 * i, "0");
					if (randomBoolean ())
						gold = addGold (gold, startParam + 3, startParam + 17 - 1, goldDecalage);
					startParam += 17;
				}
				floor2 = endSequence (floor2, startParam + 20);
				break;
			case 20:
				mainScript.addSign("mine");					
				// Seven sweeps every 15 columns from 0 to 90, each with a random first parameter
				// from 0 to 99. Pattern 20 writes no end marker and runs 100 columns.
				for (int i = 0; i < 7; i++) {
					trap = addTrap (trap, Traps.SWEEP, i * 15, UnityEngine.Random.Range (0, 100)+"");
				}
				floor1 = addPlatform (floor1, 5, 55, false);
				if (randomBoolean ()) {
					floor2 = addPlatform (floor2, 60, 80, false);
					gold = addGold (gold, 62, 80, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				}
				hole = addPlatform (hole, 12, 60, false);
				// This call overwrites columns 30 to 35 of the long hole with a new 2, four 1s and
				// a 3, because a later addPlatform write replaces an earlier one.
				hole = addPlatform (hole, 30, 35, false);
				break;
			case 21:
				trap = addTrap (trap, Traps.BARRIER, 10, "0");
				enemy = addEnemy (enemy, Enemy.BLUEGHOST, 15, 15);
				trap = addTrap (trap, Traps.BLOCK, 20, "0");
				floor2 = endSequence (floor2, 40);
				break;
			case 22:
				startParam = 3;
				hole = addPlatform (hole, 5, 40, false);
				hole = addPlatform (hole, 60, 80, false);
				// Same walk as difficulty 2 pattern 4, with spans of 6 to 14, until the cursor
				// reaches 70. The last span ends by 88, and the marker is at 99, the last valid
				// index.
				do {
					startParam += 5;
					int tmp = startParam;
					startParam += UnityEngine.Random.Range (6, 15);
					if (randomBoolean () && tmp > 9)
						floor2 = addPlatform (floor2, tmp, startParam, false);
					else
						floor1 = addPlatform (floor1, tmp, startParam, false);
				} while(startParam < 70);
				floor2 = endSequence (floor2, 99);
				break;
			case 23:
				hole = addPlatform (hole, 10, 40, false);
				floor1 = addPlatform (floor1, 8, 20, false);
				floor2 = addPlatform (floor2, 22, 37, false);
				trap = addTrap (trap, Traps.LASER, 43, "100", "80", "0", "0");
				floor2 = endSequence (floor2, 50);
				break;
			case 24:
				mainScript.addSign("kid");
				startParam = 0;
				floor1 = addPlatform (floor1, 7, 30, false);
				for (int i = 0; i < 10; i++) {
					// The + operators apply left to right, so the number is computed first and
					// then turned into text. This places ten sweeps at columns 5 to 77.
					trap = addTrap (trap, Traps.SWEEP, i * 8 + 5, UnityEngine.Random.Range (0, 3) * GameInfos.HEIGHT_FLOOR + 20+"");
				}
				floor2 = endSequence (floor2, 90);
				break;
			case 25:
				floor1 = addPlatform (floor1, 7, 40, false);
				hole = addPlatform (hole, 25, 40, false);
				trap = addTrap (trap, Traps.SAW, UnityEngine.Random.Range (10, 25), GameInfos.HEIGHT_FLOOR+"");
				floor2 = addPlatform (floor2, 14, 45, false);
				trap = addTrap(trap, Traps.SAW, 33, (GameInfos.HEIGHT_FLOOR * 2)+"");
				if (randomBoolean ())
					gold = addGold (gold, 16, 27, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				floor2 = endSequence (floor2, 50);
				break;
			case 26:
				floor1 = addPlatform(floor1, 7, 30, false);
				trap = addTrap(trap, Traps.BLOCK, 9, "0");
				trap = addTrap(trap, Traps.BLOCK, 12, "0");
				trap = addTrap(trap, Traps.BLOCK, 15, "0");
				floor2 = addPlatform(floor2, 14, 35, false);
				trap = addTrap(trap, Traps.SAW, 16, (GameInfos.HEIGHT_FLOOR * 2) + "");
				trap = addTrap(trap, Traps.SAW, 20, (GameInfos.HEIGHT_FLOOR * 2) + "");
				trap = addTrap(trap, Traps.SAW, 24, (GameInfos.HEIGHT_FLOOR * 2) + "");
				if (randomBoolean())
					hole = addPlatform(hole, 20, 45, false);
				floor2 = endSequence(floor2, 50);
				break;
			case 27:
				int gapf27 = 5;
				int inter27 = 12;
				startParam = 5;
				for (int i = 0; i < UnityEngine.Random.Range (3, 5); i++) {
					hole = addPlatform (hole, startParam, startParam + gapf27, false);
					if (randomBoolean ())
						gold = addGold (gold, startParam + gapf27 + 2, startParam + gapf27 + 1 + inter27, goldDecalage);
					else
						trap = addTrap (trap, Traps.SWEEP, startParam + gapf27 + 5, 30+"");
					startParam += inter27 + gapf27;
				}
				if (randomBoolean ()) {
					floor1 = addPlatform (floor1, 7, 20, false);
					if (randomBoolean ())
						floor2 = addPlatform (floor2, 24, 30, false);
				}
				floor2 = endSequence (floor2, startParam);
				break;
			case 28:
				floor2 = endSequence (floor2, 5);
				break;
			case 29:
				trap = addTrap (trap, Traps.DOOR, 5);
				trap = addTrap (trap, Traps.DOOR, 25);
				trap = addTrap (trap, Traps.BARRIER, 15, "0");
				if (randomBoolean ())
					gold = addGold (gold, 14, 20, goldDecalage + GameInfos.HEIGHT_FLOOR);
				// The optional hole after the second door moves the marker to 38; otherwise it is
				// at 30.
				if (randomBoolean ()) {
					hole = addPlatform (hole, 27, 32, false);
					floor2 = endSequence (floor2, 38);
				} else {
					floor2 = endSequence (floor2, 30);
				}
				break;
			case 30:
				floor1 = addPlatform (floor1, 7, 37, false);
				trap = addTrap (trap, Traps.SWEEP, 8, "35");
				trap = addTrap (trap, Traps.SWEEP, 8, "60");
				trap = addTrap (trap, Traps.SWEEP, 35, "35");
				trap = addTrap (trap, Traps.SWEEP, 35, "60");
				if (randomBoolean ())
					trap = addTrap (trap, Traps.BLOCK, 18, "0", "0");
				else
					addGold (gold, 17, 32, goldDecalage + GameInfos.HEIGHT_FLOOR);
				hole = addPlatform (hole, 39, 42, false);
				hole = addPlatform (hole, 49, 53, false);
				floor2 = endSequence (floor2, 60);
				break;
			case 31:
				floor2 = endSequence (floor2, 5);
				break;
			case 32:
				int startParamf8 = 0;
				hole = addPlatform (hole, 5, 25, false);
				gold = addGold (gold, 27, 36, goldDecalage);
				hole = addPlatform (hole, 35, 60, false);
				if(randomBoolean())
					trap = addTrap(trap, Traps.SWEEP, 40, "40");
				if(randomBoolean())
					trap = addTrap(trap, Traps.SWEEP, 20, "80");
				do {
					startParamf8 += 5;
					int tmp = startParamf8;
					startParamf8 += UnityEngine.Random.Range (5, 20);
					if (randomBoolean () && tmp > 5)
						floor2 = addPlatform (floor2, tmp, startParamf8, false);
					else
						floor1 = addPlatform (floor1, tmp, startParamf8, false);
				} while (startParamf8 < 60);
				floor2 = endSequence (floor2, 90);

				break;
			case 33:
				trap = addTrap (trap, Traps.SWEEP, 5, "40");
				trap = addTrap (trap, Traps.MOVINGSWEEP, 20, "10");
				trap = addTrap (trap, Traps.MOVINGSWEEP, 20, "120");
				trap = addTrap (trap, Traps.SWEEP, 35, "40");
				if (randomBoolean ())
					hole = addPlatform (hole, 19, 25, false);
				else
					gold = addGold (gold, 20, 26, goldDecalage + GameInfos.HEIGHT_FLOOR);
				floor2 = endSequence (floor2, 50);
				break;
			case 34:
				floor1 = addPlatform (floor1, 22, 30, false);
				if (randomBoolean ())
					hole = addPlatform (hole, 24, 28, false);
				trap = addTrap (trap, Traps.BARRIER, 5, "0", "0");
				trap = addTrap (trap, Traps.BARRIER, 20, "0", "0");
				trap = addTrap (trap, Traps.BARRIER, 35, "0", "1");
				floor2 = endSequence (floor2, 50);
				break;
			case 35:
				mainScript.addSign("mine");					
				floor1 = addPlatform (floor1, 5, 60, false);
				for (int i = 0; i < 4; i++) {
					float rand = UnityEngine.Random.Range (-40, 40);
					trap = addTrap(trap, Traps.SWEEP, i * 10 + 10, (-30 + GameInfos.HEIGHT_FLOOR + rand)+"");
					trap = addTrap(trap, Traps.SWEEP, i * 10 + 10, (40 + GameInfos.HEIGHT_FLOOR + rand)+"");
				}
				hole = addPlatform (hole, 8, 55, false);
				if (randomBoolean ())
					gold = addGold (gold, 45, 55, goldDecalage + GameInfos.HEIGHT_FLOOR);
				floor2 = endSequence (floor2, 70);
				break;
			case 36:
				// One long hole from 5 to 75, crossed by four floor1 platforms 10 wide and 10
				// apart.
				hole = addPlatform (hole, 5, 75, false);
				floor1 = addPlatform (floor1, 5, 15, false);
				floor1 = addPlatform (floor1, 25, 35, false);
				floor1 = addPlatform (floor1, 45, 55, false);
				floor1 = addPlatform (floor1, 65, 75, false);
				
				if (randomBoolean ())
					trap = addTrap (trap, Traps.SWEEP, 17, 70+"");
				if (randomBoolean ())
					trap = addTrap (trap, Traps.SWEEP, 37, 70+"");
				if (randomBoolean ())
					trap = addTrap (trap, Traps.SWEEP, 57, 70+"");
				
				if (randomBoolean ())
					gold = addGold (gold, 46, 56, goldDecalage + GameInfos.HEIGHT_FLOOR);
				if (randomBoolean ())
					gold = addGold (gold, 26, 36, goldDecalage + GameInfos.HEIGHT_FLOOR);

				floor2 = endSequence (floor2, 90);
				break;
			case 37:
				hole = addPlatform (hole, 7, 20, false);
				hole = addPlatform (hole, 30, 35, false);
				if (randomBoolean ())
					gold = addGold (gold, 22, 30, goldDecalage);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 14, 0);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 16, 0);
				enemy = addEnemy (enemy, Enemy.TRAMPOLINE, 18, 0);
				trap = addTrap (trap, Traps.SAW, 40, (GameInfos.HEIGHT_FLOOR * 2)+"");
				floor2 = addPlatform (floor2, 17, 40, false);
				floor2 = endSequence (floor2, 50);
				break;
			case 38:
				hole = addPlatform (hole, 3, 25, false);
				floor1 = addPlatform (floor1, 7, 20, false);
				trap = addTrap (trap, Traps.SAW, 20, GameInfos.HEIGHT_FLOOR+"");
				floor2 = addPlatform (floor2, 24, 35, false);
				trap = addTrap (trap, Traps.SAW, 35, (GameInfos.HEIGHT_FLOOR * 2)+"");
				floor1 = addPlatform (floor1, 40, 50, false);
				if (randomBoolean ())
					gold = addGold (gold, 28, 45, goldDecalage);
				else
					trap = addTrap (trap, Traps.BARRIER, 39, "0", "0");
				hole = addPlatform (hole, 45, 55, false);
				floor2 = endSequence (floor2, 70);
				break;
			case 39:
				// Patterns 39 and 50 reuse pattern 51's layout.
				goto case 51;
			case 40:
				hole = addPlatform (hole, 5, 10, false);
				trap = addTrap (trap, Traps.DOOR, 20);
				if (randomBoolean ())
					gold = addGold (gold, 12, 20, goldDecalage);
				hole = addPlatform (hole, 25, 30, false);
				// startParam is still 0 in this case, so the marker is at 40.
				floor2 = endSequence (floor2, startParam * 10 + 40);
				break;
			case 41:
				hole = addPlatform (hole, 5, 40, false);
				trap = addTrap (trap, Traps.WHEELS, 20);
				trap = addTrap (trap, Traps.WHEELS, 24);
				trap = addTrap (trap, Traps.WHEELS, 28);
				floor1 = addPlatform (floor1, 8, 35, false);
				floor2 = endSequence (floor2, 55);
				break;
			case 42:
				startParam = 2;
				float pos42;
				if (randomBoolean ())
					pos42 = 70;
				else
					pos42 = 100;
				// Two pairs of moving sweeps at columns 20 and 40, with the hole at 5..20, floor1
				// at 8..35 and the marker at 60.
				for (int i = 0; i < startParam; i++) {
					trap = addTrap (trap, Traps.MOVINGSWEEP, 20 + i * 20, "40", "0", "0");
					trap = addTrap (trap, Traps.MOVINGSWEEP, 20 + i * 20, pos42+"", "0", "0");
				}
				hole = addPlatform (hole, 5, startParam * 10, false);
				floor1 = addPlatform (floor1, 8, startParam * 10 + 15, false);
				if (randomBoolean ())
					gold = addGold (gold, 8, 20, goldDecalage + GameInfos.HEIGHT_FLOOR);
				floor2 = endSequence (floor2, startParam * 20 + 20);
				break;
			case 43:
				trap = addTrap (trap, Traps.MOVINGSAW, 35, GameInfos.HEIGHT_FLOOR+"", "2", "27");
				trap = addTrap (trap, Traps.SWEEP, 40, "100");
				trap = addTrap (trap, Traps.SWEEP, 40, "70");
				addTrap (trap, Traps.BARRIER, 10, "0");
				floor1 = addPlatform (floor1, 8, 40, false);
				floor2 = endSequence (floor2, 60);
				break;
			case 44:
				mainScript.addSign("kid");				
				trap = addTrap (trap, Traps.MOVINGSAW, 35, GameInfos.HEIGHT_FLOOR+"", "2", "27");
				trap = addTrap (trap, Traps.MOVINGSAW, 45, (GameInfos.HEIGHT_FLOOR * 2)+"", "2", "25");
				addTrap (trap, Traps.BARRIER, 10, "0");
				floor1 = addPlatform (floor1, 8, 35, false);
				floor2 = addPlatform (floor2, 20, 45, false);
				floor2 = endSequence (floor2, 60);
				if (randomBoolean ())
					gold = addGold (gold, 48, 59, goldDecalage);
				else
					hole = addPlatform (hole, 40, 53, false);
				break;
			case 45:
				trap = addTrap (trap, Traps.LASER, 10, "30", "80", "0", "4");
				trap = addTrap (trap, Traps.LASER, 20, "0", "50", "0", "4");
				trap = addTrap (trap, Traps.LASER, 44, GameInfos.HEIGHT_FLOOR + " ", "50", "-90", "0");
				trap = addTrap (trap, Traps.LASER, 54, GameInfos.HEIGHT_FLOOR + " ", "50", "-90", "0");
				floor1 = addPlatform (floor1, 20, 40, false);
				floor2 = endSequence (floor2, 60);
				break;
			case 46:
				trap = addTrap (trap, Traps.LASER, 5, "40", "80", "0", "0");
				addTrap (trap, Traps.BARRIER, 18, "0");
				if (randomBoolean ())
					gold = addGold (gold, 16, 24, goldDecalage + GameInfos.HEIGHT_FLOOR);
				trap = addTrap (trap, Traps.LASER, 29, "40", "80", "0", "0");
				floor2 = endSequence (floor2, 30);
				break;
			case 47:
				// Range(3, 4) with ints is always 3, so the lasers sit at 5, 29, 53 and 17, 41,
				// 65, and the marker is at 82.
				startParam = UnityEngine.Random.Range (3, 4);
				int gaplaser = 12;
				for (int i = 0; i < startParam; i++) {
					trap = addTrap (trap, Traps.LASER, 5 + i * (gaplaser * 2), "40", "80", "0", "0");
					trap = addTrap (trap, Traps.LASER, 5 + gaplaser + i * (gaplaser * 2), "0", "50", "0", "0");
				}
				floor2 = endSequence (floor2, startParam * (gaplaser * 2) + 10);
				break;
			case 48:
				floor1 = addPlatform (floor1, 5, 30, false);
				addTrap (trap, Traps.BARRIER, 7, "0");
				trap = addTrap (trap, Traps.LASER, 17, GameInfos.HEIGHT_FLOOR+"", "60", "0", "0");
				floor2 = addPlatform (floor2, 26, 45, false);
				trap = addTrap (trap, Traps.LASER, 51, (GameInfos.HEIGHT_FLOOR * 2 + 15)+"", "90", "0", "0");
				if (randomBoolean ())
					gold = addGold (gold, 30, 45, goldDecalage);
				else
					hole = addPlatform (hole, 30, 47, false);
				floor2 = endSequence (floor2, 60);
				break;
			case 49:
				// Always three pairs, at 5, 20 and 35. Each pair shares an offset of 30 to 89,
				// keeping its two lasers 150 apart; the marker is at 60.
				startParam = UnityEngine.Random.Range (3, 4);
				for (int i = 0; i < startParam; i++) {
					int rand = UnityEngine.Random.Range (30, 90);
					trap = addTrap (trap, Traps.LASER, 5 + i * 15, (-rand)+"", "80", "0", "0");
					trap = addTrap (trap, Traps.LASER, 5 + i * 15, (150 - rand)+"", "80", "0", "0");
				}
				floor2 = endSequence (floor2, startParam * 20);
				break;
			case 50:
				goto case 51;
			case 51:
				startParam = 5;
				// The redrawn Range(3, 4) is always 3, so there are exactly three passes. Low
				// sweeps and 4-wide holes sit at 5, 21 and 37, the second sweeps at 13, 29 and 45,
				// and the marker at 53.
				for (int i = 0; i < UnityEngine.Random.Range (3, 4); i++) {
					trap = addTrap (trap, Traps.SWEEP, startParam + 8, (5 + GameInfos.HEIGHT_FLOOR)+"");
					trap = addTrap (trap, Traps.SWEEP, startParam, "5");
					hole = addPlatform (hole, startParam, startParam + 4, false);
					startParam += 16;
				}
				floor2 = endSequence (floor2, startParam);
				break;
			default:
				// Unmatched numbers give a blank 100-column pattern, as in difficulty 3.
				break;
			}
		} else if(difficulty == 5) {
			// numSeq is overwritten here, so every difficulty 5 build takes case 2, whatever
			// number getNext drew.
			numSeq = 2;
			switch(numSeq) {
			case 1:
				floor1 = addPlatform(floor1, 7, 30, false);
				hole = addPlatform(hole, 25, 40, false);
				trap = addTrap(trap, Traps.SAW, UnityEngine.Random.Range (10, 25), GameInfos.HEIGHT_FLOOR+"");
				floor2 = addPlatform(floor2, 14, 35, false);
				trap = addTrap(trap, Traps.SAW, 33, (GameInfos.HEIGHT_FLOOR * 2)+"");
				if (randomBoolean ())
					gold = addGold (gold, 16, 27, goldDecalage + GameInfos.HEIGHT_FLOOR * 2);
				floor2 = endSequence(floor2, 50);
				break;
			case 2:
				int startParamIco = 0;
				// Holes 5 to 7 wide, separated by 5 to 7 columns, from column 0 until the cursor
				// reaches 80. Trace with width 6 and gap 5: holes at 0..6, then 11..17, and so on.
				// The last hole ends by 86, and the marker at cursor+1 by 94.
				do {
					int random = UnityEngine.Random.Range(5,8);
					hole = addPlatform(hole, startParamIco,startParamIco+random, false);
					startParamIco += random+ UnityEngine.Random.Range(5,8);
				} while(startParamIco < 80);

				floor2 = endSequence (floor2, startParamIco+1);

				break;
			default:
				break;
			}
		}

		// The fields are swapped only after the whole build, so the get methods never see a
		// half-built pattern, and the previous arrays are dropped.
		_floor2 = floor2;
		_floor1 = floor1;
		_hole = hole;
		_gold = gold;
		_piege = piege;
		_enemy = enemy;
		_trap = trap;
	}

	/// <summary>
	/// Writes one coin height every second column from deb, (fin - deb) / 2 coins rounded down.
	/// Example: deb 22, fin 40 gives 9 coins at 22, 24, ..., 38, and a fin not above deb writes
	/// none. posY is cast to int, which drops any fraction.
	/// </summary>
	int[] addGold(int[] tab, int deb, int fin, float posY) {
		int nbGold = (fin - deb) / 2;
		for (int i = 0; i < nbGold; i++) {
			tab [deb + i * 2] = (int)posY;
		}
		return tab;
	}

	/// <summary>
	/// Draws the cubic curve through the four points as debug lines and returns tab without writing
	/// to it.
	/// </summary>
	int[] addGoldCurve(int[] tab, Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, int deb, int fin) {
		drawCubic (p1, p2, p3, p4);	 
		return tab;
	}

	/// <summary>
	/// Turns every -2 cell in both floor rows of the loaded pattern into 1, the plain middle code
	/// addPlatform writes. It loops over _floor2's length and reads _floor1 at the same index,
	/// which relies on both having 100 entries.
	/// </summary>
	public void activeButton() {
		print ("Active");
		for (int i = 0; i < _floor2.Length; i++) {
			if(_floor2[i] == -2)
				_floor2[i] = 1;
			if(_floor1[i] == -2)
				_floor1[i] = 1;
		}
	}

	/// <summary>
	/// Writes the -1 that the get methods stop at. A later addPlatform covering that column in the
	/// same row would overwrite it, so it is written after the floor2 platforms. The position
	/// parameter hides the field of the same name.
	/// </summary>
	int[] endSequence(int[] tab, int position) {
		tab[position] = -1;
		return tab;
	}

	/// <summary>
	/// Appends one entry, name/p1/p2/p3/p4#, to the column's string, with unset parameters left
	/// empty. Example: SWEEP at column 8 with "35" and then with "60" leaves trap[8] holding the
	/// SWEEP name followed by /35///#, then the same name followed by /60///#.
	/// </summary>
	string[] addTrap(string[] tab, string trapName, int positionX, string param1 = "", string param2 = "", string param3 = "", string param4 = "") {
		tab [positionX] += trapName + "/" + param1 + "/" + param2 + "/" + param3 + "/" + param4 + "#"; 
		return tab;
	}

	/// <summary>
	/// Stores a number directly in one cell, replacing whatever was there.
	/// </summary>
	int[] addPiege(int[] tab, int numPiege, int position) {
		tab[position] = numPiege;
		return tab;
	}

	/// <summary>
	/// Appends name-height/ to the column, with the float height given its default text form. Three
	/// trampolines at the same column would simply follow one another in the string.
	/// </summary>
	string[] addEnemy(string[] enemyTab, string enemyName, int positionX, float positionY) {
		enemyTab [positionX] += enemyName + "-" + positionY + "/";
		return enemyTab;
	}

	/// <summary>
	/// Encodes a span in one row: 2 at deb, 1 on each column strictly between (4 when isInactive),
	/// and 3 at fin. Example: deb 7, fin 10 writes 2, 1, 1, 3 at columns 7 to 10; if deb equals fin
	/// only the 3 remains. fin must be at most 99, and every call here passes false.
	/// </summary>
	int[] addPlatform(int[] floor, int deb, int fin, bool isInactive = false) {
		floor [deb] = 2;
		for (int i = deb + 1; i < fin; i++) {
			floor [i] = 1;
			if(isInactive)
				floor [i] = 4;
		}
		floor [fin] = 3;
		return floor;
	}

	/// <summary>
	/// Random.Range(0, 2) with ints returns 0 or 1, so this is true half the time.
	/// </summary>
	bool randomBoolean() {
		int randomInt = UnityEngine.Random.Range (0, 2);
		return randomInt == 0;
	}

	/// <summary>
	/// Evaluates a cubic Bézier curve with t stepping down from 1 by 0.01 while it stays above 0,
	/// about 100 samples. Values of t near 1 lie at p4 and values near 0 at p1; only x and y are
	/// used, and z is set to 0.
	/// </summary>
	void drawCubic(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4){
		for(float interpolation=1;interpolation>0;interpolation-=0.01f){
			float x =(1f-interpolation)*(1f-interpolation)*(1f-interpolation)*p1.x+3f*interpolation*(1f-interpolation)*(1f-interpolation)*p2.x+3f*interpolation*interpolation*(1f-interpolation)*p3.x+interpolation*interpolation*interpolation*p4.x;
			float y=(1f-interpolation)*(1f-interpolation)*(1f-interpolation)*p1.y+3f*interpolation*(1f-interpolation)*(1f-interpolation)*p2.y+3f*interpolation*interpolation*(1f-interpolation)*p3.y+interpolation*interpolation*interpolation*p4.y;
			float z = 0;

			float newX = x + 2 * (p4.x - x);
				// Each sample becomes a one-unit green line along Vector3.forward, kept for 100
				// seconds; Debug.DrawLine shows it in the Scene view, or in the Game view when
				// gizmos are on.
				Debug.DrawLine (new Vector3(x,y,z), new Vector3(x,y,z)+Vector3.forward, Color.green, 100);
						
		}
	}
}
