/*
 * Bridges store events to the game's Store. The constructor subscribes four handlers to the static
 * StoreEvents, and closeEvents removes the same four; the other handlers are not subscribed here.
 * A finished purchase is matched to a currency pack and its amount is credited. A store error
 * shows the gold panel's connection message, and a market refresh passes the three pack prices to
 * the Store.
 */
using Soomla;
using Soomla.Store;
using UnityEngine;

namespace Soomla
{
	public class InAppEventHandler{
		/// <summary>
		/// global:: picks the game's Store class, because inside namespace Soomla the bare name
		/// Store resolves to the Soomla.Store namespace.
		/// </summary>
		public global::Store _storeRef;

		/// <summary>
		/// The static events keep this instance subscribed until closeEvents runs. Two live
		/// instances would each handle every event.
		/// </summary>
		public InAppEventHandler () {

			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnItemPurchased += onItemPurchased;
			StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
			StoreEvents.OnMarketItemsRefreshed += OnMarketItemsRefreshed;
			
			
		}
		
		public void closeEvents () {

			StoreEvents.OnMarketPurchase -= onMarketPurchase;
			StoreEvents.OnItemPurchased -= onItemPurchased;
			StoreEvents.OnUnexpectedErrorInStore -= onUnexpectedErrorInStore;
			StoreEvents.OnMarketItemsRefreshed -= OnMarketItemsRefreshed;
		}

		public void setStoreRef (global::Store storeRef) {
			_storeRef = storeRef;
		}



		
		
		public void onMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken) {
			Debug.Log ("Going to purchase an item with productId: " + pvi.ItemId);		

		}
		
		public void onMarketRefund(PurchasableVirtualItem pvi) {
		}
		
		public void onItemPurchased(PurchasableVirtualItem pvi) {
			Debug.Log ("GOn l'a Acheté: " + pvi.ItemId);	
			int moneyToAdd = 0;
			// An unmatched item ID credits 0. The second pack, for example, credits 100000.
			foreach (VirtualCurrencyPack i	in StoreInfo.GetVirtualCurrencyPacks()){

				if(i.ItemId == pvi.ItemId){
					Debug.Log ("de valeur: " + i.CurrencyAmount);	
					moneyToAdd = i.CurrencyAmount;
				}

			}

			// Unlike the error and refresh handlers, this one uses _storeRef without a check, so
			// setStoreRef must run before a purchase completes.
			_storeRef.CreditPurchaseMoney(moneyToAdd);
		}

		public void onGoodEquipped(EquippableVG good) {
			
		}
		
		public void onGoodUnequipped(EquippableVG good) {
			
		}
		
		public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {
			
		}
		
		public void onBillingSupported() {
			
		}
		
		public void onBillingNotSupported() {
			
		}
		
		public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {
			
		}
		
		
		public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {
			
		}
		
		public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
			
		}
		
		public void onUnexpectedErrorInStore(string message) {
			if(_storeRef != null){
				_storeRef.goldPanel.displayConnectionPb();
			}

		}
		
		
		public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
			
		}
		
		public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
			
		}
		
		public void onRestoreTransactionsStarted() {
			
		}
		
		public void onRestoreTransactions(bool success) {
			
		}
		
		public void onStoreControllerInitialized() {
			Debug.Log("Initialise");
			
		}
		
		public void OnMarketItemsRefreshed(){

			if(_storeRef != null){
				// Each cast holds because every pack is built with PurchaseWithMarket. The prices
				// pass in first, second, third order.
				_storeRef.savePriceRef(((PurchaseWithMarket)PanicTrainAssets.FIRSTPACK.PurchaseType).MarketItem.MarketPrice,((PurchaseWithMarket)PanicTrainAssets.SECONDPACK.PurchaseType).MarketItem.MarketPrice,((PurchaseWithMarket)PanicTrainAssets.THIRDPACK.PurchaseType).MarketItem.MarketPrice);
			}


		}
		
		public void onIabServiceStarted() {
			
		}
		
		public void onIabServiceStopped() {
			
		}
		
	}
}
