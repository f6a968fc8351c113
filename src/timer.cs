/*
 * Counts timeLeft down once per second in a coroutine while Update mirrors the value into
 * countdownText. At zero it stops counting, shows the over object, mutes all audio and shows one
 * ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class timer : MonoBehaviour
{
    public Text countdownText;

    public GameObject over;


    public int timeLeft = 5;

    void Start()
    {
        // Starting the coroutine by name lets Update stop it with the same string.
        StartCoroutine("LoseTime");
    }

    // Update is called once per frame
    void Update()
    {
        countdownText.text = " " + timeLeft;
        // Once timeLeft reaches zero, this block runs once and then switches this script off.
        if (timeLeft <= 0)
        {
            // Disabling the script only stops Update; a coroutine keeps running on a disabled
            // component, so it must be stopped here explicitly.
            StopCoroutine("LoseTime");
            enabled = false;
            countdownText.text = ("Times Up!");
            // AudioListener.volume is global, so sound stays muted across scenes until something
            // sets it back.
            AudioListener.volume = 0;
            over.SetActive(true);

            //ads
            if (Advertisement.IsReady())
            {
                // Unity Ads is tried first. If it is not ready, a preloaded AppLovin video is
                // used, and otherwise AdMob is loaded and shown at once.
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

    IEnumerator LoseTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // With the default of 5, timeLeft reaches 0 about five seconds after Start.
            timeLeft--;
        }
    }
}
