// Stand-in for the Soomla billing plugin (store controller, events, catalogue). No market here:
// it answers unpaid. Only tests drive the paid path, by raising StoreEvents themselves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Callers import this namespace; the stand-in's types all live in Soomla.
namespace Soomla.Store
{
}

namespace Soomla
{
	public interface IStoreAssets
	{
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public class MarketItem
	{
		public enum Consumable
		{
			CONSUMABLE
		}

		public double Price;
		// Set when the market query answers (StoreController.Initialize).
		public string MarketPrice;

		public MarketItem(string productId, Consumable consumable, double price)
		{
			Price = price;
		}
	}

	public abstract class PurchasableVirtualItem
	{
		public string ItemId;
		public PurchaseType PurchaseType;
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
		{
			ItemId = itemId;
			CurrencyAmount = currencyAmount;
			PurchaseType = purchaseType;
		}
	}

	public class VirtualCurrency
	{
		public VirtualCurrency(string name, string description, string itemId)
		{
		}
	}

	public class VirtualGood
	{
	}

	public class EquippableVG : VirtualGood
	{
	}

	public class UpgradeVG : VirtualGood
	{
	}

	public class VirtualCategory
	{
	}

	public class NonConsumableItem
	{
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnItemPurchased;
		public static Action<string> OnUnexpectedErrorInStore;
		public static Action OnMarketItemsRefreshed;
	}

	public static class StoreInfo
	{
		static List<VirtualCurrencyPack> packs = new List<VirtualCurrencyPack>();

		public static List<VirtualCurrencyPack> GetVirtualCurrencyPacks()
		{
			return packs;
		}

		internal static void SetAssets(IStoreAssets assets)
		{
			packs = new List<VirtualCurrencyPack>(assets.GetCurrencyPacks());
		}
	}

	public static class StoreController
	{
		/// <summary>
		/// Takes the catalogue, then answers the market query on a later frame: each market item's
		/// price text from its price, then OnMarketItemsRefreshed.
		/// </summary>
		public static void Initialize(IStoreAssets assets)
		{
			StoreInfo.SetAssets(assets);
			Market market = new GameObject("SoomlaMarket").AddComponent<Market>();
			market.StartCoroutine(market.Refresh());
		}

		class Market : MonoBehaviour
		{
			public IEnumerator Refresh()
			{
				yield return null;
				foreach (VirtualCurrencyPack pack in StoreInfo.GetVirtualCurrencyPacks())
				{
					PurchaseWithMarket purchase = pack.PurchaseType as PurchaseWithMarket;
					if (purchase != null)
					{
						purchase.MarketItem.MarketPrice = "$" + purchase.MarketItem.Price.ToString("0.00", CultureInfo.InvariantCulture);
					}
				}
				StoreEvents.OnMarketItemsRefreshed?.Invoke();
				Destroy(gameObject);
			}
		}
	}

	public static class StoreInventory
	{
		/// <summary>
		/// There is no market to charge: every purchase ends in an unexpected store error.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			StoreEvents.OnUnexpectedErrorInStore?.Invoke("billing unavailable: " + itemId + " not bought");
		}
	}
}
