using UnityEngine;

namespace Ralvoro.Google.Billing
{
	/// <summary>
	/// The object that the Java billing side answers by name; it keeps what the store holds as bought.
	/// </summary>
	public class BillingListener : MonoBehaviour
	{
		public BillingInventory s_inventory = new BillingInventory();

		public void purchase(string _SKU)
		{
			Billing.CallJava("purchase", _SKU);
		}

		public void OnBillingConnected(string _message)
		{
			Billing.s_isInited = true;
		}

		public void OnPurchased(string _SKU)
		{
			GooglePurchaseTemplate purchase = new GooglePurchaseTemplate { m_SKU = _SKU, m_state = GooglePurchaseState.PURCHASED };
			s_inventory.addPurchase(purchase);
			ManagerGoogle.OnPurchase(purchase);
		}

		public void OnPurchaseCanceled(string _SKU)
		{
			// Nothing is bought.
		}

		public void OnConsumed(string _SKU)
		{
			ManagerGoogle.OnConsume(s_inventory.removePurchase(_SKU));
		}
	}
}
