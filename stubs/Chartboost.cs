// Stand-in for the Chartboost ad SDK: shows no ads, and prints one line for each call. An interstitial
// shows only where one was cached before, and showing uses it up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) { cached.Add(location); Console.WriteLine("Chartboost: cache interstitial at " + location); }
		public static void showInterstitial(CBLocation location)
		{
			Console.WriteLine(cached.Remove(location) ? "Chartboost: show interstitial at " + location : "Chartboost: no interstitial cached at " + location);
		}
	}
}
