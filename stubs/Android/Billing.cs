// Stand-in for the Android Java billing side and the store behind it. It answers at once through
// UnitySendMessage to the listener object that connect names. A purchase ends canceled, unpaid,
// unless a test's own call sets answerPurchased.
using com.unity3d.player;
using UnityEngine;

namespace com.ralvoro.billing
{
	public class Billing
	{
		public static bool answerPurchased;
		static string listener;

		public static void connect(string listenerName)
		{
			listener = listenerName;
			Host.Log("store: connected");
			UnityPlayer.UnitySendMessage(listener, "OnBillingConnected", "");
		}

		public static void purchase(string sku)
		{
			Host.Log("store: purchase " + sku + (answerPurchased ? " purchased" : " canceled, unpaid"));
			UnityPlayer.UnitySendMessage(listener, answerPurchased ? "OnPurchased" : "OnPurchaseCanceled", sku);
		}

		public static void consume(string sku)
		{
			Host.Log("store: consume " + sku);
			UnityPlayer.UnitySendMessage(listener, "OnConsumed", sku);
		}
	}
}
