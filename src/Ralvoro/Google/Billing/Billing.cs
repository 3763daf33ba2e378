using UnityEngine;

namespace Ralvoro.Google.Billing
{
	/// <summary>
	/// Reaches the Java billing side as Service does its service; the Java side answers
	/// BillingListener by its object's name.
	/// </summary>
	public static class Billing
	{
		public static bool s_isInited;

		public static void init()
		{
			CallJava("connect", BillingSingletone<BillingListener>.instance.name);
		}

		public static void consume(string _SKU)
		{
			CallJava("consume", _SKU);
		}

		public static void CallJava(string _method, string _arg)
		{
			AndroidJavaClass cls = new AndroidJavaClass("com.ralvoro.billing.Billing");
			cls.CallStatic(_method, new object[] { _arg });
		}
	}
}
