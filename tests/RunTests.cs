// Runs through the host's scene and commands (a run; hazards and pickups; the mega
// bonus and special states), then the rules they rest on, on the same scene.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RunTests : HostTest
{
	RandomLandscape rl;
	CartControl cart;

	public override void Dispose()
	{
		Time.timeScale = 1;
		base.Dispose();
	}

	/// <summary>As a user starts a run: splash, menu, tutorial unticked in the options, play.</summary>
	void Play(int seed)
	{
		Player.LoadLevel("Loading");
		Commands.Run("seed " + seed);
		Commands.Frames(200);
		Run("click BtOptions", "click CheckTuto", "click BtPlay");
		rl = Landscape();
		cart = rl.scriptCart;
	}

	static string Label(string name)
	{
		return Labels(name).Single();
	}

	/// <summary>Touch, drag down a third of the screen, release: the deepest bend.</summary>
	static void Jump()
	{
		Commands.Run("touch 100 400");
		Commands.Run("move 100 200");
		Commands.Run("release");
	}

	float Y { get { return cart.capsule.transform.position.y; } }

	/// <summary>The cart's own steps to a landing, the game paused so that the course stays still.</summary>
	void Land()
	{
		for (int i = 0; i < 300 && cart.isJump; i++)
			cart.MoveCart();
		cart.MoveCart();
	}

	/// <summary>A run of seed 1, 100 frames in: on the ground, the next 120 frames clear.</summary>
	void Running()
	{
		Play(1);
		Commands.Frames(100);
	}

	[Fact]
	public void PlayARun()
	{
		Play(4);
		float life = rl.myLifeBar.actualSize;
		Commands.Frames(100);
		// On the rail, the camera 100 ahead and 40 above, at speed; the life bar runs.
		Assert.Equal(1.2f, Y, 3);
		Vector3 cam = GameObject.Find("Main Camera").transform.position;
		Assert.Equal(cart.transform.position.x + 100, cam.x, 3);
		Assert.Equal(40, cam.y, 3);
		Assert.InRange(rl.currentSpeed, 3.6f, 3.7f);
		Assert.True(rl.myLifeBar.actualSize > life);
		Assert.True(rl.distance > 5);
		Assert.Equal(rl.distance.ToString(), Label("labelScore"));

		Jump();
		Commands.Frames(5);
		Assert.True(Y > 10);
		Assert.Equal(1, rl.mySessionStats.nbJump);
		// A fast swipe right in the air flies: level, and faster than the rail.
		Commands.Run("touch 100 300");
		Commands.Run("move 400 300");
		Commands.Run("release");
		float x = cart.transform.position.x, y = Y;
		Commands.Frames(5);
		Assert.Equal(y, Y);
		Assert.True(cart.transform.position.x - x > 40);

		// The house at 350 and woods after it; the bridge keeps the cart out of the holes, and the
		// distance is set near the milestone rather than played to.
		Commands.Run("key space");
		rl.distance = 340;
		Until(() => rl.levelSelected == GameInfos.LVL_HOUSE, 3000);
		Assert.True(rl.houseInstance.gameObject.activeSelf);
		Assert.InRange(rl.houseInstance.transform.position.x - cart.transform.position.x, 0, 1000);
		Until(() => rl.levelSelected == GameInfos.LVL_WOOD || rl.levelSelected == GameInfos.LVL_WOOD2, 3000);
		Until(() => !rl.houseInstance.gameObject.activeSelf, 300);
		Assert.False(cart.isDeath);
	}

	[Fact]
	public void HazardsAndPickups()
	{
		Play(10);
		// A coin raises the money label and feeds the life bar.
		float life = 0;
		Until(() => { if (rl.mySessionStats.nbGold > 0) return true; life = rl.myLifeBar.actualSize; return false; }, 3000);
		Assert.Equal("1", Label("labelMoney"));
		Assert.True(rl.myLifeBar.actualSize - life >= 4);
		// A hit takes life, shakes the camera and counts.
		Until(() => { if (cart.nbObstacles > 0) return true; life = rl.myLifeBar.actualSize; return false; }, 3000);
		Assert.True(life - rl.myLifeBar.actualSize >= 70);
		Assert.True(cart.tremblementVal > 0);
		// The hit that empties the bar is the saw's: no respawn owned, so the run ends.
		Until(() => cart.isDeath, 3000);
		Assert.Equal(2, cart.numDeath);
		Assert.Equal(GameInfos.PHASE_END, rl.phase);
		Assert.True(rl.myEndPanel.gameObject.activeInHierarchy);
		Assert.False(rl.myBonusBox.isEnd);
	}

	[Fact]
	public void MegaBonusAndSpecialStates()
	{
		Play(8);
		SpecialState special = rl.mySpecialState;
		IconMegabonus icon = rl.myLifeBar.iconBonus.GetComponent<IconMegabonus>();
		Commands.Run("key space");
		Assert.Equal(SpecialState.BRIDGE, special.currentState);
		Assert.True(icon.spriteBridge.activeInHierarchy);
		Commands.Run("key c");
		Assert.Equal(SpecialState.NORMAL, special.currentState);
		Assert.False(icon.gameObject.activeSelf);

		// The mega bonus shows at its distance; jumped into, it gives its bonus (the bridge here).
		MegaBonus mega = (MegaBonus)Object.FindObjectOfType(typeof(MegaBonus));
		Until(() => mega.transform.position.x > 0, 3000);
		Assert.InRange(rl.distance, 100, 119);
		Until(() => mega.transform.position.x - cart.capsule.transform.position.x <= 70, 3000);
		Jump();
		Until(() => cart.nbMegaBonus == 1, 40);
		Assert.False(mega.gameObject.activeSelf);
		Assert.Equal(SpecialState.BRIDGE, special.currentState);
		Assert.True(cart.ignoreHole);
		Assert.True(icon.spriteBridge.activeInHierarchy);
	}

	[Fact]
	public void CartJumpsAndLatchesOntoPlatforms()
	{
		Running();
		PauseGame.Pause();
		// A bend under 15 jumps at half its depth, a deeper one at 0.31 of it; none in the air.
		cart.doJump(10);
		Assert.Equal(5, cart.jumpSpeed, 3);
		cart.doJump(30);
		Assert.Equal(5, cart.jumpSpeed, 3);
		Land();
		cart.doJump(30);
		Assert.Equal(9.3f, cart.jumpSpeed, 3);
		Land();
		// The floor-in marker arms floor 1, counted once; only a jump above its height latches.
		GameObject floorIn = new GameObject(GameInfos.EVT_FLOORIN_1);
		cart.callBackTrigger(floorIn);
		cart.callBackTrigger(floorIn);
		Assert.Equal(1, cart.nbFloor1);
		cart.doJump(10);
		Land();
		Assert.False(cart.isFloor1);
		cart.doJump(39);
		Land();
		Assert.True(cart.isFloor1);
		Assert.Equal(51.2f, Y, 3);
		// The floor-out marker drops it back to the ground.
		cart.callBackTriggerExit(new GameObject(GameInfos.EVT_FLOOROUT_1));
		Land();
		Assert.Equal(1.2f, Y, 3);
	}

	[Fact]
	public void HoleKillsOnceSunk50UnlessBridged()
	{
		PlayerPrefs.SetInt(BonusObjects.BONUS_RESPAWN, 1);
		Running();
		PauseGame.Pause();
		GameObject holeIn = new GameObject(GameInfos.EVT_HOLEIN);
		cart.setBridge(true);
		cart.callBackTriggerExit(holeIn);
		Land();
		Assert.Equal(1.2f, Y, 3);
		cart.setBridge(false);
		cart.callBackTriggerExit(holeIn);
		// The step that kills reads the height the last one left.
		float above = Y, below = Y;
		for (int i = 0; i < 100 && !cart.isDeath; i++)
		{
			above = below;
			below = Y;
			cart.MoveCart();
		}
		Assert.Equal(1, cart.numDeath);
		Assert.InRange(above, -48.8f, 0);
		Assert.True(below < -48.8f);
		// An owned respawn is offered instead of ending the run.
		Assert.True(rl.myBonusBox.gameObject.activeSelf);
		Assert.Equal(GameInfos.PHASE_GAME, rl.phase);
	}

	[Fact]
	public void LandingOnEnemiesAndRocketsBouncesAndAShieldTakesOneHit()
	{
		Running();
		PauseGame.Pause();
		Enemy enemy = ((GameObject)Object.Instantiate(rl.Enemy)).GetComponent<Enemy>();
		RocketLaunch rocket = ((GameObject)Object.Instantiate(rl.myTraps.tabTraps[3])).GetComponent<RocketLaunch>();
		Commands.Frames(1);
		enemy.Display(Enemy.TRAMPOLINE);
		rocket.relaunchRocket();
		GameObject rocketHit = rocket.gameObject.GetComponentInChildren<BoxCollider>().gameObject;
		// A falling cart stomps: it bounces at 13 and the stomp counts.
		cart.doJump(10);
		for (int i = 0; i < 8; i++)
			cart.MoveCart();
		cart.callBackTrigger(enemy.spriteObj);
		Assert.Equal(13, cart.jumpSpeed);
		Assert.Equal(1, rl.mySessionStats.nbGhostJump);
		Assert.False(enemy.spriteObj.activeSelf);
		// Landing on a rocket bounces at 8 for one unit of speed.
		for (int i = 0; i < 20; i++)
			cart.MoveCart();
		float speed = rl.currentSpeed, life = rl.myLifeBar.actualSize;
		cart.callBackTrigger(rocketHit);
		Assert.Equal(8, cart.jumpSpeed);
		Assert.Equal(speed - 1, rl.currentSpeed, 3);
		Land();
		// From the side it costs 30% of the bar, shakes and counts; a shield takes that hit instead.
		cart.setShield(true);
		cart.callBackTrigger(rocketHit);
		Assert.False(cart.shield.activeSelf);
		Assert.Equal(life, rl.myLifeBar.actualSize);
		cart.callBackTrigger(rocketHit);
		Assert.Equal(life - 120, rl.myLifeBar.actualSize, 2);
		Assert.Equal(2, cart.nbObstacles);
		Assert.Equal(5, cart.tremblementVal);
	}

	[Fact]
	public void LifeBarRefillsTurnsX2ThenX3AndAHitDropsBoth()
	{
		Running();
		LifeBar bar = rl.myLifeBar;
		// 0.1 a physics step: 5 a second.
		float size = bar.actualSize;
		Commands.Frames(60);
		Assert.Equal(size + 5, bar.actualSize, 1);
		bar.actualSize = bar.fullSize;
		Commands.Frames(2);
		Assert.True(bar.isX2);
		Assert.False(bar.isX3);
		Assert.Equal("X2", Label("labelX2"));
		bar.actualBonusSize = bar.fullSize;
		Commands.Frames(2);
		Assert.True(bar.isX3);
		Assert.Equal("X3", Label("labelX2"));
		bar.removePrct(0.3f);
		Assert.False(bar.isX3);
		Commands.Frames(2);
		Assert.False(bar.isX2);
		// Under half the monster shows.
		Assert.False(bar.monster.Monster.activeSelf);
		bar.removePrct(0.3f);
		Commands.Frames(70);
		Assert.True(bar.monster.Monster.activeSelf);
	}

	[Fact]
	public void SpecialStatesSwitchEndAfterTwentySecondsAndMagnetPullsCoins()
	{
		Play(1);
		SpecialState special = rl.mySpecialState;
		IconMegabonus icon = rl.myLifeBar.iconBonus.GetComponent<IconMegabonus>();
		Commands.Frames(40);
		special.setSpecialState(SpecialState.BRIDGE);
		Commands.Frames(60);
		// A new bonus ends the bridge (planks stay until the next hole exit) and restarts the time.
		special.setSpecialState(SpecialState.MAGNET);
		Assert.Equal(2, rl.flagBridge);
		Assert.True(icon.spriteMagnet.activeSelf);
		Assert.False(icon.spriteBridge.activeSelf);
		Commands.Frames(1190);
		Assert.Equal(SpecialState.MAGNET, special.currentState);
		// Seed 1's coins are on the upper floor, out of the cart's reach but for the magnet.
		Assert.True(rl.mySessionStats.nbGold > 0);
		Commands.Frames(20);
		Assert.Equal(SpecialState.NORMAL, special.currentState);
		Assert.False(rl.myLifeBar.iconBonus.activeSelf);
	}

	[Fact]
	public void BombClearsTheSceneAndRelaunchesTheCartWithoutAnIcon()
	{
		Play(1);
		// Seed 1's cart drops into a hole at frame 249.
		Commands.Frames(229);
		MegaBonus mega = (MegaBonus)Object.FindObjectOfType(typeof(MegaBonus));
		do
			mega.displayMegaBonus(rl);
		while (!mega.iconMegabonus.spriteBomb.activeSelf);
		mega.transform.position = cart.capsule.transform.position + new Vector3(10, 0, 0);
		Commands.Frames(1);
		Assert.Equal(MegaBonus.BONUS_BOMB, rl.mySpecialState.currentState);
		Assert.False(rl.myLifeBar.iconBonus.activeSelf);
		Assert.NotNull(Object.FindObjectOfType(typeof(CleanBomb)));
		Assert.Null(GameObject.Find(GameInfos.EVT_HOLEIN));
		Commands.Frames(5);
		Assert.True(Y > 30);
		Commands.Frames(100);
		Assert.False(cart.isDeath);
	}

	[Fact]
	public void TrapsPlaceEverySegmentStringOfThePlayedPools()
	{
		Running();
		Traps traps = rl.myTraps;
		Bande[] strips = Object.FindObjectsOfType(typeof(Bande)).Cast<Bande>().ToArray();
		Bande strip = strips[0];
		FieldInfo column = typeof(GameSequence).GetField("_trap", BindingFlags.NonPublic | BindingFlags.Instance);
		int placed = 0;
		foreach (int difficulty in new[] { -1, 0, 1, 4 })
			for (int n = 1; n <= 51; n++)
			{
				rl.mySequence.setDifficulty(difficulty);
				rl.mySequence.getNewSequence(n);
				foreach (string entry in ((string[])column.GetValue(rl.mySequence)).Where(c => c != null).SelectMany(c => c.Split('#')).Where(e => e != string.Empty))
				{
					string[] p = entry.Split('/');
					traps.addTrap(p[0], strip.gameObject, p[1], p[2], p[3], p[4]);
					strip.removeItems(rl.poolObject);
					placed++;
				}
				// Segments put signs on the rail's far end, which play recycles.
				foreach (Bande b in strips)
					b.removeItems(rl.poolObject);
			}
		Assert.True(placed > 200);
		// A barrier's second field picks its pool; a block's first is its floor.
		float x = strip.transform.position.x;
		traps.addTrap(Traps.BARRIER, strip.gameObject, "0", "0");
		traps.addTrap(Traps.BARRIER, strip.gameObject, "0", "1");
		traps.addTrap(Traps.BLOCK, strip.gameObject, "2");
		Assert.Equal(x, traps.tabListInstances[1].getCurrent().transform.position.x);
		Assert.Equal(x, traps.tabListInstances[9].getCurrent().transform.position.x);
		Assert.Equal(100, traps.tabListInstances[0].getCurrent().transform.position.y);
	}

	[Fact]
	public void ScoreMultipliersAndDistanceMilestones()
	{
		Running();
		// One a unit; x2 doubles, x3 (its bonus bar full) triples, MULTIPLY adds one.
		float score = rl.score;
		rl.addToScore(1);
		rl.myLifeBar.isX2 = true;
		rl.addToScore(1);
		rl.myLifeBar.isX3 = true;
		rl.addToScore(1);
		rl.mySpecialState.currentState = SpecialState.MULTIPLY;
		rl.addToScore(1);
		Assert.Equal(score + 1 + 2 + 3 + 4, rl.score);
		Assert.Equal(((int)rl.score).ToString(), Label("labelScore"));
		// Two coins each with the gold cart.
		rl.isDoubleCoins = true;
		rl.addMoneyBonus();
		Assert.Equal("2", Label("labelMoney"));
		// Difficulty 1 from 250, 4 from 850, over bridged holes.
		rl.mySpecialState.setSpecialState(SpecialState.BRIDGE);
		rl.distance = 248;
		Until(() => rl.distance == 251, 3000);
		Assert.Equal(1, rl.mySequence.difficulty);
		rl.distance = 848;
		Until(() => rl.distance == 851, 3000);
		Assert.Equal(4, rl.mySequence.difficulty);
	}
}
