// Stand-ins for the Zucks (AdNetwork) and i-mobile ad plug-ins. No ad is fetched: each prints what it
// shows or hides.
using System;
using UnityEngine;

namespace AdNetwork
{
	public class ZucksAdNetworkBanner : MonoBehaviour
	{
		public void Show() { Console.WriteLine("Zucks banner shown: " + gameObject.name); }
		public void Hide() { Console.WriteLine("Zucks banner hidden: " + gameObject.name); }
	}

	public class ZucksAdNetworkInterstitial : MonoBehaviour
	{
		// -1 while nothing has happened; no interstitial is ever shown here.
		public int InterstitialCallback() { return -1; }
		public void HideInterstitial() { Console.WriteLine("Zucks interstitial hidden"); }
	}
}

public static class IMobileSdkAdsUnityPlugin
{
	public static void registerFullScreen(string publisherId, string mediaId, string spotId)
	{
		Console.WriteLine("i-mobile full-screen registered: " + publisherId + " " + mediaId + " " + spotId);
	}
	public static void start(string spotId) { Console.WriteLine("i-mobile started: " + spotId); }
	public static void show(string spotId) { Console.WriteLine("i-mobile full-screen ad shown: " + spotId); }
}
