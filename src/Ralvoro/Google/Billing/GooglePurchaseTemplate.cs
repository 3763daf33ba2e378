namespace Ralvoro.Google.Billing
{
	/// <summary>
	/// A purchase of one SKU and its state.
	/// </summary>
	public class GooglePurchaseTemplate
	{
		public string m_SKU;
		public GooglePurchaseState m_state;
	}
}
