// The store and the bonus boxes, through the host's MainScene and commands, with coins and
// bonus counts prepared in saved data as the game saves them.
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreAndBonusBoxTests : HostTest
{
	public StoreAndBonusBoxTests()
	{
		PlayerPrefs.SetInt("tuto", 1);
	}

	static RandomLandscape Menu()
	{
		Commands.Run("seed 1");
		return LoadMain(5);
	}

	static string Label(string name)
	{
		return Labels(name).Last();
	}

	[Fact]
	public void BuyWithCoinsOrGoldPanelSelectCartThenRunUsesIt()
	{
		PlayerPrefs.SetInt("money", 6600);
		Menu();
		Run("click BtCarts", "frames 65");
		Assert.Equal("Classic Cart", Label("UITitre"));
		Assert.NotNull(GameObject.Find("check"));
		// Owned and selected: Buy is hidden, a click cannot reach it.
		Run("click BtBuy");
		Assert.Equal("6600", Label("moneyLabel"));
		Run("drag 1 -200 0", "drag 1 -200 0", "drag 1 -200 0", "frames 2");
		Assert.Equal("Magic Cart", Label("UITitre"));
		Assert.Contains("label: 6000 ", Commands.Screen());
		Run("click BtBuy", "frames 2");
		Assert.Equal("600", Label("moneyLabel"));
		Assert.DoesNotContain("label: 6000 ", Commands.Screen());
		Assert.NotNull(GameObject.Find("key"));
		Run("drag 1 200 0", "frames 2", "click BtBuy", "frames 2");
		Assert.Equal("Zombie Cart", Label("UITitre"));
		Assert.Equal("You haven't enough coins", Label("descriptionLbl"));
		Assert.Equal("600", Label("moneyLabel"));
		Run("drag 1 -200 0", "frames 2", "click BtSelect");
		Run("click BtBonus", "frames 65", "click BtBuy", "frames 2");
		Assert.Equal("1", Label("nbObjects"));
		Assert.Equal("100", Label("moneyLabel"));

		// Saved: a new scene finds the purchase, the selection and the count again.
		RandomLandscape rl = Menu();
		Assert.Equal("100", Label("moneyLabel"));
		Assert.True(rl.myStore.myStoreList.tabCarts[3]._isBuy);
		Assert.Equal(1, rl.myStore.myStoreList.tabBonus[0].nbCollected);
		Run("click BtPlay", "frames 2");
		Assert.Equal(CartControl.CART_MAGIC, rl.scriptCart.selectetKartObj._idName);
		Assert.Equal(0.1f, rl.myLifeBar.prctBonusKart);
	}

	[Fact]
	public void StartBoxUsedThenRespawnOfferedAndTimesOutThenUsedNextRun()
	{
		PlayerPrefs.SetInt(BonusObjects.BONUS_AVANCE, 1);
		PlayerPrefs.SetInt(BonusObjects.BONUS_RESPAWN, 1);
		RandomLandscape rl = Menu();
		Run("click BtPlay", "frames 5");
		Assert.Equal("1", Label("nbObjectsLabel"));
		// A second tap while the row slides away spends nothing.
		Run("click BtUse", "click BtUse");
		Assert.Equal(0, PlayerPrefs.GetInt(BonusObjects.BONUS_AVANCE));
		Assert.True(rl.scriptCart.isSuperFly);
		Assert.True(rl.boxUsedInAGame);

		// The start row has gone; at death the game pauses on the respawn offer.
		Commands.Frames(100);
		Assert.Null(GameObject.Find("BonusBox"));
		UntilDeath(rl);
		Assert.NotNull(GameObject.Find("BtUse"));
		Assert.True(PauseGame.paused);
		Commands.Frames(200);
		Assert.Equal(GameInfos.PHASE_GAME, rl.phase);
		Commands.Frames(50);
		Assert.Equal(GameInfos.PHASE_END, rl.phase);
		Assert.Equal(1, PlayerPrefs.GetInt(BonusObjects.BONUS_RESPAWN));

		rl = Menu();
		Run("click BtPlay");
		UntilDeath(rl);
		Run("click BtUse");
		Assert.Equal(0, PlayerPrefs.GetInt(BonusObjects.BONUS_RESPAWN));
		// 70% life, and the bomb's clean-up adds its own 30%.
		Assert.True(rl.myLifeBar.actualSize >= 0.7f * rl.myLifeBar.fullSize);
		Assert.False(PauseGame.paused);
		Commands.Frames(60);
		Assert.False(rl.scriptCart.isDeath);
		Assert.Equal(GameInfos.PHASE_GAME, rl.phase);
	}

	static void UntilDeath(RandomLandscape rl)
	{
		Until(() => rl.scriptCart.isDeath, 3000);
		Commands.Frames(1);
	}
}
