// Plain stand-ins for the ad and Android plug-ins (ad services, not rebuilt): each call is printed and
// does nothing else. The IDs, package name, e-mail fields and the more-apps address are stand-in values.
using System;

public static class AdMob
{
	public static void StopAdMob() { Console.WriteLine("AdMob.StopAdMob()"); }
	public static void showInterstitial() { Console.WriteLine("AdMob.showInterstitial()"); }
}

public static class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.example.drivinggame";
	public const string EMAIL_SUBJECT = "Feedback";
	public const string EMAIL_VERSION = "1.0";
	public const string EMAIL_ID = "feedback@example.com";
	public const string MORE_APPS_URL = "market://search?q=pub:example";

	public static void LoadAdNetworks() { Console.WriteLine("AdNetworkID_Android.LoadAdNetworks()"); }
	public static void loadMainMenu() { Console.WriteLine("AdNetworkID_Android.loadMainMenu()"); }
}

public static class AdNetwork
{
	public static void showChartboost(string location) { Console.WriteLine("AdNetwork.showChartboost(" + location + ")"); }
}

public static class HZInterstitialAd
{
	public static void show(string placement) { Console.WriteLine("HZInterstitialAd.show(" + placement + ")"); }
}

public static class LeadBoltWrapper
{
	public static void LoadOfferWall() { Console.WriteLine("LeadBoltWrapper.LoadOfferWall()"); }
}
