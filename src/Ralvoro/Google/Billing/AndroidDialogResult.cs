/*
 * Names the results a dialog can report, including rate, remind, decline and close.
 */
namespace Ralvoro.Google.Billing
{
	public enum AndroidDialogResult
	{
		YES,
		NO,
		RATED,
		REMIND,
		DECLINED,
		CLOSED
	}
}
