using UnityEngine;

/// <summary>
/// Shows the game's ads: the AdMob interstitial that each scene's Awake loads, and Chartboost's.
/// </summary>
public class AddControllerScript : MonoBehaviour {

	public static void MainMenuAdds()
	{
		AdmobAd.Instance().ShowInterstitialAd();
	}

	public static void hudScriptAdd()
	{
		AdmobAd.Instance().ShowInterstitialAd();
	}

	public static void ShowChartBoost()
	{
		Chartboost.showInterstitial();
	}

	public static void LoadLevelAds(string level)
	{
		AdmobAd.Instance().ShowInterstitialAd();
		Application.LoadLevel(level);
	}
}
