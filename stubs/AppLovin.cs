/*
 * Stand-in for the AppLovin ad SDK, an ad service that is not rebuilt here: no ad is fetched;
 * each call prints what it was asked to do.
 */
using System;

public class AppLovin {
	public static void SetSdkKey (string key) { Console.WriteLine("AppLovin: SDK key " + key); }
	public static void InitializeSdk () { Console.WriteLine("AppLovin: SDK initialised"); }
	public static void ShowInterstitial () { Console.WriteLine("AppLovin: interstitial"); }
}
