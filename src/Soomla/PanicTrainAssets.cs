using Soomla.Store;
using UnityEngine;

namespace Soomla
{
	/** 
 	 *This class defines our game's economy: a gold virtual currency and the
	 *virtual currency packs that are sold for real money in the store.
 	 */
	public class PanicTrainAssets : IStoreAssets {
		/**
		 * Our custom IDs 
		 */ 
		public const string GOLD_CURRENCY_ITEM_ID		= "com.TorteVex.PanicTrain.gold_item";
		/// <summary>
		/// Each product id serves as both the pack's item id and its market product id, so it must
		/// match the id registered with the app store.
		/// </summary>
		public const string FIRSTPACK_PRODUCT_ID 		= "com.TorteVex.PanicTrain.firstPack_money";
		public const string SECONDPACK_PRODUCT_ID		= "com.TorteVex.PanicTrain.secondPack_money";
		public const string THIRDPACK_PRODUCT_ID		= "com.TorteVex.PanicTrain.thirdPack_money";

		/// <summary>
		/// The gold currency every pack credits. Packs refer to it only through
		/// GOLD_CURRENCY_ITEM_ID.
		/// </summary>
		public static VirtualCurrency GOLD_CURRENCY = new VirtualCurrency(
			"Gold",                                             // name
			"",                                                 // description
			GOLD_CURRENCY_ITEM_ID											// item id
			);

		/// <summary>
		/// The amount credited comes from the fourth argument, not from the name text. The packs
		/// hold 30000, 100000 and 300000 coins.
		/// </summary>
		public static VirtualCurrencyPack FIRSTPACK = new VirtualCurrencyPack(
			"30 000 Pieces",                                         // name
			"Test refund of an item",                                               // description
			FIRSTPACK_PRODUCT_ID,                                      // item id
			30000,                                                          // number of currencies in the pack
			GOLD_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
			new PurchaseWithMarket( 												 // the way this pack is purchased
			                       FIRSTPACK_PRODUCT_ID, // gold currency pack product id (SKU for Android)
			                       3.0	                              // the price of the product
			                       ));
		
		public static VirtualCurrencyPack SECONDPACK = new VirtualCurrencyPack(
			"100 000 Pieces",                                         // name
			"Test refund of an item",                                               // description
			SECONDPACK_PRODUCT_ID,                                      // item id
			100000,                                                          // number of currencies in the pack
			GOLD_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
			new PurchaseWithMarket(                                                  // the way this pack is purchased
			                       SECONDPACK_PRODUCT_ID, // gold currency pack product id (SKU for Android)
			                       3.0	                              // the price of the product
			                       ));
		
		public static VirtualCurrencyPack THIRDPACK = new VirtualCurrencyPack(
			"300 000 Pieces",                                         // name
			"Test refund of an item",                                               // description
			THIRDPACK_PRODUCT_ID,                                      // item id
			300000,                                                          // number of currencies in the pack
			GOLD_CURRENCY_ITEM_ID,                                         // the currency associated with this pack
			new PurchaseWithMarket(   									// the way this pack is purchased
			                       THIRDPACK_PRODUCT_ID, // gold currency pack product id (SKU for Android)
			                       3.0	                              // the price of the product
			                       ));

		/// <summary>
		/// Version number of these asset definitions, reported to Soomla.
		/// </summary>
		public int GetVersion() {
			return 0;
		}
		
		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{GOLD_CURRENCY};
		}

		public VirtualGood[] GetGoods() {
			return new VirtualGood[] { };
		}

		/// <summary>
		/// Only these three packs are offered for sale. onItemPurchased credits coins only for
		/// items found among the packs Soomla holds.
		/// </summary>
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{FIRSTPACK, SECONDPACK,THIRDPACK};
		}
		






		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[] { };
		}

		public NonConsumableItem[] GetNonConsumableItems() {
			return new NonConsumableItem[] { };
		}

		/// <summary>
		/// Only logs the market price of the pack whose item id equals id. No state changes, and an
		/// unknown id logs nothing.
		/// </summary>
		public void setPackInfos(string id, MarketItem mi) {
			foreach (VirtualCurrencyPack i	in GetCurrencyPacks()){
				
				if(i.ItemId == id){
					Debug.Log(mi.MarketPrice);
				}

			}
		}
	}
}
