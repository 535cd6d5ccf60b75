// Stand-in for the AdMob ad plugin: it loads and shows nothing, and writes one line for each
// interstitial that would show.
using System;

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() => instance;
	public void LoadInterstitialAd(bool hiddenOnLoad) { }
	public void ShowInterstitialAd() => Console.WriteLine("ad: AdMob interstitial");
}
