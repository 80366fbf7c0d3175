// Stand-in for Unity Ads (an ad service, not rebuilt): an ad is ready from Initialize until Show uses it.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;

		public static bool isSupported { get { return true; } }

		/// <summary>
		/// This stub is ready at once; Unity Ads loads an ad asynchronously.
		/// </summary>
		public static void Initialize (string appId, bool testMode) { ready = true; }

		public static bool IsReady () { return ready; }

		public static void Show ()
		{
			ready = false;
			Console.WriteLine ("Unity ad shown");
		}
	}
}
