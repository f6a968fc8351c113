/*
 * When an animal-tagged collider enters the trigger, a coroutine waits half a second, shows
 * complete and mutes all audio. It then shows one interstitial from the first ad provider that is
 * ready and marks the next level as unlocked in PlayerPrefs, using the same Levels value that
 * mainscript reads to pick its level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class ending : MonoBehaviour {
	
	public GameObject complete;

		// Use this for initialization
		void Start () 
		{
		
		}
		
		// Update is called once per frame
		void Update () 
		{
				
		}

	void OnTriggerEnter(Collider col)
	{
			if (col.tag=="animal")
			{
				StartCoroutine(waitforend());
			}

	}

	IEnumerator waitforend()
	{
		yield return new WaitForSeconds(0.5f);
		complete.SetActive(true);
		AudioListener.volume=0;

			
			// Only one ad is shown: Unity Ads if ready, otherwise a preloaded AppLovin
			// interstitial, and otherwise AdMob is asked to load and show straight away.
			if (Advertisement.IsReady()) 
			{
					Advertisement.Show();
			}

			

			else if(AppLovin.IsPreloadedInterstitialVideo())
			{
				AppLovin.ShowInterstitial();
			}

			else
			{
				admob.Admob.Instance().loadInterstitial();	
				admob.Admob.Instance().showInterstitial();	
			}

			// Level n unlocks the key levelslide(n+1). For example, Levels 3 sets levelslide4 to
			// unlocked, and a Levels value outside 1 to 12 unlocks nothing.
			if (PlayerPrefs.GetInt("Levels")==1) {
				PlayerPrefs.SetString("levelslide2","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==2) {
				PlayerPrefs.SetString("levelslide3","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==3) {
				PlayerPrefs.SetString("levelslide4","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==4) {
				PlayerPrefs.SetString("levelslide5","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==5) {
				PlayerPrefs.SetString("levelslide6","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==6) {
				PlayerPrefs.SetString("levelslide7","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==7) {
				PlayerPrefs.SetString("levelslide8","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==8) {
				PlayerPrefs.SetString("levelslide9","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==9) {
				PlayerPrefs.SetString("levelslide10","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==10) {
				PlayerPrefs.SetString("levelslide11","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==11) {
				PlayerPrefs.SetString("levelslide12","unlocked");
			}
			if (PlayerPrefs.GetInt("Levels")==12) {
				PlayerPrefs.SetString("levelslide13","unlocked");
			}
	}
}
