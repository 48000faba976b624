// Stand-in for the AdMob Android plug-in (an ad service): logs the request and shows no ad.
using UnityEngine;

public enum AdMobAndroidAd { Banner }

public enum AdMobAdPlacement { Buttom_Leftside }

public static class AdMobAndroid
{
	public static void init(string publisherId) { Debug.Log("AdMob init " + publisherId); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Debug.Log("AdMob banner " + type + " " + placement + ": no ad"); }
}
