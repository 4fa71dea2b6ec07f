// A plain stand-in for the Chartboost ad SDK: an interstitial is there once cached, until shown.
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation { public static readonly CBLocation Default = new (); }

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new ();
		public static void cacheInterstitial (CBLocation location) => cached.Add (location);
		public static bool hasInterstitial (CBLocation location) => cached.Contains (location);
		public static void showInterstitial (CBLocation location) => cached.Remove (location);
	}
}
