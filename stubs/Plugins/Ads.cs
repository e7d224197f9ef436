// Stand-in for the ad SDK: keeps whether the banner shows, makes a plain ad object, prints each call.
using UnityEngine;

public static class AdBinding
{
	public static bool bannerShown;

	public static void createBanner() { bannerShown = true; Engine.Print("Ads: banner shown"); }

	public static void destroyBanner() { bannerShown = false; Engine.Print("Ads: banner hidden"); }

	public static GameObject createAdObject(DeviceOrientation orientation, int a, int b, int c, int d, int e, int f)
	{
		Engine.Print("Ads: ad object created (" + orientation + ")");
		return new GameObject("AdObject");
	}

	public static void registerAppDownload(string appId) { Engine.Print("Ads: app download registered for " + appId); }
}
