/*
 * A truck-tagged collider entering this trigger slows time to 0.01, mutes audio and shows fail. It
 * then shows one interstitial from the first ready provider, checked in the same order as ending.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class failed : MonoBehaviour 
{
	public GameObject fail;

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
			if (col.tag=="truck")
			{
				Time.timeScale=0.01f;
				AudioListener.volume=0;
				fail.SetActive(true);
				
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
			}
	}
}
