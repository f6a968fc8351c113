using UnityEngine;
using UnityEngine.Advertisements;

public class ads : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
			// Starts every ad network at scene start and preloads interstitials for the fallback
			// chains that show ads on pause, failure and level completion.
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
			Heyzap.HZInterstitialAd.Fetch();
			AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
			AppLovin.InitializeSdk();
			AppLovin.PreloadInterstitial();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

}
