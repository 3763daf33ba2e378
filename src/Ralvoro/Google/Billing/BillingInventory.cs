using System.Collections.Generic;

namespace Ralvoro.Google.Billing
{
	/// <summary>
	/// The purchases held, by SKU.
	/// </summary>
	public class BillingInventory
	{
		private Dictionary<string, GooglePurchaseTemplate> purchases = new Dictionary<string, GooglePurchaseTemplate>();

		public void addPurchase(GooglePurchaseTemplate _purchase)
		{
			purchases[_purchase.m_SKU] = _purchase;
		}

		public GooglePurchaseTemplate removePurchase(string _SKU)
		{
			GooglePurchaseTemplate purchase;
			purchases.TryGetValue(_SKU, out purchase);
			purchases.Remove(_SKU);
			return purchase;
		}

		public bool IsProductPurchased(string _SKU)
		{
			return purchases.ContainsKey(_SKU) && purchases[_SKU].m_state == GooglePurchaseState.PURCHASED;
		}
	}
}
