// Stand-in for the Chartboost ad plugin: it shows nothing, and writes one line for each
// interstitial that would show.
using System;

public static class Chartboost
{
	public static void showInterstitial() => Console.WriteLine("ad: Chartboost interstitial");
}
