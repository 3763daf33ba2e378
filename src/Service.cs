/*
 * Static bridge to a native Android class. Each call fetches the current activity from UnityPlayer
 * and passes it to a static Java method: registration also takes a game id string, while start
 * takes only the activity. ManagerGoogle.Init calls ServiceInit before ServiceStart.
 */
using UnityEngine;

public class Service
{
    public static void ServiceInit(string _ServiceGameID)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass cls = new AndroidJavaClass("com.ralvoro.service.StartService");
        cls.CallStatic("registrationServ", new object[] { jo, _ServiceGameID });   
    }

    public static void ServiceStart()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass cls = new AndroidJavaClass("com.ralvoro.service.StartService");
        cls.CallStatic("startServ", new object[] { jo });
    }
    
}
