// Stand-in for the Android Java side's com.ralvoro.service.StartService: prints each call and keeps
// the registered game id and whether the service started.
using UnityEngine;

namespace com.ralvoro.service
{
	public class StartService
	{
		public static string gameId;
		public static bool started;

		public static void registrationServ(AndroidJavaObject activity, string id)
		{
			gameId = id;
			Host.Log("android: service registered, game id " + id);
		}

		public static void startServ(AndroidJavaObject activity)
		{
			started = true;
			Host.Log("android: service started");
		}
	}
}
