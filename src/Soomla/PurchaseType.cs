namespace Soomla
{
	/// <summary>
	/// This is the base class for a type of a purchase.
	/// Different purchase types will allow developers to make purchases in
	/// different ways: see {@link PurchaseWithMarket} and
	/// {@link PurchaseWithVirtualItem.}
	/// </summary>
	public abstract class PurchaseType 
	{
		
	}
	
	/// <summary>
	/// This class holds information required to make a purchase with market.
	/// </summary>
	public class PurchaseWithMarket : PurchaseType {

		public MarketItem MarketItem;		

		/// <summary>
		/// Items built from just an id and a price are always marked consumable; pass a MarketItem
		/// to use another kind.
		/// </summary>
		public PurchaseWithMarket(string productId, double price) {
			this.MarketItem = new MarketItem(productId, MarketItem.Consumable.CONSUMABLE, price);
		}
		
		public PurchaseWithMarket(MarketItem marketItem) {
			this.MarketItem = marketItem;
		}
	}
	
	/// <summary>
	/// This class holds information about a purchasable item with virtual item.
	/// </summary>
	public class PurchaseWithVirtualItem : PurchaseType {

		/// <summary>
		/// The virtual item to make the purchase with, and the amount of it.
		/// </summary>
		public string ItemId;
		public int Amount;		

		public PurchaseWithVirtualItem(string itemId, int amount) {
			this.ItemId = itemId;
			this.Amount = amount;
		}
	}
}
