// Stand-in for the game's manager of its ad networks (AdMob, Heyzap, Unity Ads, AppLovin,
// StartApp): it prints on standard output which ad would show, and fetches none.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance { get; } = new AdsManager ();

	public void ShowBannerAtTop () { Console.WriteLine ("ad: banner at top"); }

	public void ShowInterstitial () { Console.WriteLine ("ad: interstitial"); }

	public void ShowAppLovin () { Console.WriteLine ("ad: AppLovin"); }

	public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp () { Console.WriteLine ("ad: fail ad"); }
}
