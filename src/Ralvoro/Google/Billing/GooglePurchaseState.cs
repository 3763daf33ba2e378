/*
 * States a purchase can be in: purchased, canceled or refunded.
 */
namespace Ralvoro.Google.Billing
{
	public enum GooglePurchaseState
	{
		PURCHASED,
		CANCELED,
		REFUNDED
	}
}
