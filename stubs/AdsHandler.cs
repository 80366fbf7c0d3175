// Stand-in for AdsHandler, the game's singleton for AdMob, Chartboost and Google Analytics (ad and analytics services, not rebuilt): it prints what it would do.
using System;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler ();

	public void LogScreenGoogleAnalytic (string screenName) { Console.WriteLine ("analytics screen: " + screenName); }

	public void InitializeAdmobInterstitial () { Console.WriteLine ("AdMob interstitial requested"); }

	public void ShowAdmobInterstitial ()
	{
		if (GameManager.Instance.isAdReady) {
			GameManager.Instance.isAdReady = false;
			Console.WriteLine ("AdMob interstitial shown");
		}
	}

	public void ShowChartboost () { Console.WriteLine ("Chartboost shown"); }
}
