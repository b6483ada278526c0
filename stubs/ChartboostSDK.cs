/*
 * Stand-in for the Chartboost ad SDK, an ad service that is not rebuilt here: no ad is fetched;
 * each call prints what it was asked to show.
 */
using System;

namespace ChartboostSDK
{
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public override string ToString () { return name; }
	}

	public class Chartboost {
		public static void showInterstitial (CBLocation location) { Console.WriteLine("Chartboost: interstitial at " + location); }
		public static void showMoreApps (CBLocation location) { Console.WriteLine("Chartboost: more apps at " + location); }
	}
}
