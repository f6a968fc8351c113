/*
 * Starts the menu screen's ads. Start swaps any BannerLoading banner for a top-left banner named
 * Banner, initialises AdMob and preloads its interstitial, then starts the Unity Ads, Heyzap and
 * AppLovin SDKs. The public methods load the levelanimal scene or open store pages.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using SWS;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class mainpage : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
				// BannerLoading is the name mainscript.home gives its 300x250 banner, so that
				// banner is removed here before the smaller one is added.
				admob.Admob.Instance().removeBanner("BannerLoading");

				admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID","YOUR_ADMOB_INTERSTITIAL_UNIT_ID");	
				admob.Admob.Instance().loadInterstitial();	
				admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0,"Banner");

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

	public void play()
	{
		SceneManager.LoadScene("levelanimal");
	}

	public void rate () 
	{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.farming.animaltransporter.driver.free");
	}

	public void moreus () 
	{
			Application.OpenURL ("https://play.google.com/store/search?q=melberen&c=apps&hl=en");
	}
}
