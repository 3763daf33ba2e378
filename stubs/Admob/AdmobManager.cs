// Stand-in for the ad service's AdmobManager: no ad is loaded or shown; each call prints a line and
// keeps the state that tests read.
using UnityEngine;

public class AdmobManager
{
	public static AdmobManager instance = new AdmobManager();

	public bool bannerShown;
	public int fullscreenShown;

	public void Show()
	{
		bannerShown = true;
		Host.Log("ads: banner shown");
	}

	public void Hide()
	{
		bannerShown = false;
		Host.Log("ads: banner hidden");
	}

	public void LoadAndShowInterstital()
	{
		fullscreenShown++;
		Host.Log("ads: full-screen ad shown");
	}
}
