// Stand-in for the Android Java side's com.unity3d.player.UnityPlayer: the activity handle, and Java's
// way of answering C#, which the engine turns into GameObject.Find(name).SendMessage(method, message).
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new AndroidJavaObject();

		public static void UnitySendMessage(string name, string method, string message)
		{
			GameObject.Find(name).SendMessage(method, message);
		}
	}
}
