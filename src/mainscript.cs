/*
 * Sets up the gameplay scene for the level stored in PlayerPrefs Levels, and handles the pause,
 * resume, home, restart and next actions. Start moves this object, which must carry a Rigidbody,
 * to that level's start pose. It enables the level's objects, weather and skybox, and on some
 * levels turns the onn-tagged lights back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;
using SWS;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Heyzap;

	public class mainscript : MonoBehaviour 
	{

		public GameObject level1,level2,level3,level4,level5,level6,level7,level8,level9,level10,level11,level12;
		/// <summary>
		/// Start indexes 0 to 3, so levels 5, 8, 9, 10 and 12 need at least four materials here.
		/// </summary>
		public Material[] Skyboxes;
		public GameObject realanimallevel2,realanimallevel3,realanimal5,realzebra,realzebrawithfox,rhi,hipp;
		public GameObject pausepanel;
		public GameObject load;
		public GameObject rain,snow;
		/// <summary>
		/// Any Inspector value is replaced in Start by every object tagged onn.
		/// </summary>
		public GameObject[] lights;
		public GameObject inst,loads;

    	void Awake () 
    	{

		}

    	void Start () 
    	{

    		admob.Admob.Instance().showInterstitial();
    		admob.Admob.Instance().removeBanner("BannerLoading");
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0,"Banner");

    		// FindGameObjectsWithTag finds only active objects, so the lights are collected before
    		// they are switched off. Levels 5, 8, 10 and 12 later re-enable them through this
    		// array.
    		lights = GameObject.FindGameObjectsWithTag("onn");
			foreach( GameObject light in lights){
				light.SetActive(false);
			}

    		// Each level is a separate if, so Levels is read again each time. A value outside 1 to
    		// 12 matches no block and nothing is set up.
    		if (PlayerPrefs.GetInt("Levels")==1) {

    
    		gameObject.transform.position = new Vector3(836.4448f,52.47f,106.4798f);
    		gameObject.transform.eulerAngles=new Vector3 (0,-90,0);
    		level1.SetActive(true);
    		inst.SetActive(true);
    		// A kinematic Rigidbody is not moved by physics until wait125 clears the flag five
    		// seconds later.
    		GetComponent<Rigidbody>().isKinematic=true;
			StartCoroutine(wait125());
    		RenderSettings.skybox = Skyboxes[0];
    		}



    		if (PlayerPrefs.GetInt("Levels")==2) {
    
    		gameObject.transform.position = new Vector3(836.4448f,52.47f,106.4798f);
    		gameObject.transform.eulerAngles=new Vector3 (0,-90,0);
    		realanimallevel2.SetActive(true);
    		rain.SetActive(true);
    		level2.SetActive(true);
    		RenderSettings.skybox = Skyboxes[1];
    		}



    		if (PlayerPrefs.GetInt("Levels")==3) {
    		
    		gameObject.transform.position = new Vector3(194.716f,52.64f,125.816f);
    		gameObject.transform.eulerAngles=new Vector3 (0,-90,0);
    		realanimallevel3.SetActive(true);
    		snow.SetActive(true);
    		loads.SetActive(true);
    		GetComponent<Rigidbody>().isKinematic=true;
			StartCoroutine(wait125());
    		level3.SetActive(true);
    		RenderSettings.skybox = Skyboxes[2];
    		// Runs alongside wait125; the snow is turned off after 80 seconds of scaled time.
    		StartCoroutine(wait());
    		}
    		if (PlayerPrefs.GetInt("Levels")==4) {
    
    		gameObject.transform.position = new Vector3(95.6551f,53.5559f,260.075f);
    		gameObject.transform.eulerAngles=new Vector3 (0,0,0);
    		level4.SetActive(true);
    		RenderSettings.skybox = Skyboxes[1];
    		}


    		if (PlayerPrefs.GetInt("Levels")==5) {
    
    		gameObject.transform.position = new Vector3(111.6f,67.76f,638.8f);
    		gameObject.transform.eulerAngles=new Vector3 (0,90,0);
    		realanimal5.SetActive(true);
    		level5.SetActive(true);
    		RenderSettings.skybox = Skyboxes[3];
    		foreach( GameObject light in lights){
				light.SetActive(true);
			}
    		}

    		if (PlayerPrefs.GetInt("Levels")==6) {
    
    		gameObject.transform.position = new Vector3(82.48f,72.83f,886.338f);
    		gameObject.transform.eulerAngles=new Vector3 (0,90,0);
    		level6.SetActive(true);
    		RenderSettings.skybox = Skyboxes[1];
    		}

    		if (PlayerPrefs.GetInt("Levels")==7) {
    
    		gameObject.transform.position = new Vector3(836.4448f,52.47f,106.4798f);
    		gameObject.transform.eulerAngles=new Vector3 (0,-90,0);
    		realzebra.SetActive(true);
    		rain.SetActive(true);
    		level7.SetActive(true);
    		RenderSettings.skybox = Skyboxes[1];
    		}

    		if (PlayerPrefs.GetInt("Levels")==8) {
    
    		gameObject.transform.position = new Vector3(100.13f,67.74f,632.8f);
    		gameObject.transform.eulerAngles=new Vector3 (0,90,0);
    		realzebrawithfox.SetActive(true);
    		level8.SetActive(true);
    		rain.SetActive(true);
    		RenderSettings.skybox = Skyboxes[3];
    		foreach( GameObject light in lights){
				light.SetActive(true);
			}

    		}

			if (PlayerPrefs.GetInt("Levels")==9) {
    
    		gameObject.transform.position = new Vector3(798.08f,52.58f,479.29f);
    		gameObject.transform.eulerAngles=new Vector3 (0,-110.11f,0);
    		level9.SetActive(true);
    		RenderSettings.skybox = Skyboxes[3];
    		}

			if (PlayerPrefs.GetInt("Levels")==10) {
    
    		gameObject.transform.position = new Vector3(328.6f,72.2f,787.4f);
    		gameObject.transform.eulerAngles=new Vector3 (0,0,0);
    		level10.SetActive(true);
    		rhi.SetActive(true);
    		RenderSettings.skybox = Skyboxes[3];
    		foreach( GameObject light in lights){
				light.SetActive(true);
			}
    		}

    		if (PlayerPrefs.GetInt("Levels")==11) {
    		Debug.Log("fffffff"); 
    		gameObject.transform.position = new Vector3(783f,52.5f,115.84f);
    		gameObject.transform.eulerAngles=new Vector3 (0,-90,0);
    		rain.SetActive(true);
    		level11.SetActive(true);
    		RenderSettings.skybox = Skyboxes[0];
    		}

    		if (PlayerPrefs.GetInt("Levels")==12) {
    		Debug.Log("fffffff"); 
    		gameObject.transform.position = new Vector3(282.7f,52.8f,678.8f);
    		gameObject.transform.eulerAngles=new Vector3 (0,90,0);
    		hipp.SetActive(true);
    		level12.SetActive(true);
    		RenderSettings.skybox = Skyboxes[3];
    		foreach( GameObject light in lights){
				light.SetActive(true);
			}
    		}

    	}

		void Update () 
    	{

    	}

    	/// <summary>
    	/// Shows one interstitial, checking Unity Ads and then a preloaded AppLovin video, and
    	/// falls back to Heyzap where ending and failed fall back to AdMob.
    	/// </summary>
    	public void pause()
		{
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
				HZInterstitialAd.Show ();
			}
			// A timeScale of 0.01 slows the game to one hundredth speed rather than halting it, so
			// physics and scaled-time waits such as wait and wait125 still creep forward. resume
			// sets it back to 1.
			Time.timeScale = 0.01f;
			AudioListener.volume=0;
			pausepanel.SetActive(true);
		}

		public void resume()
		{
			Time.timeScale = 1f;
			AudioListener.volume=1;
			pausepanel.SetActive(false);
		}

		public void home()
		{
			// Invoke runs on scaled time, so timeScale is reset before the three-second Invoke
			// below. At 0.01 that delay would last about 300 seconds.
			Time.timeScale = 1f;

				admob.Admob.Instance().showInterstitial();	

			admob.Admob.Instance().removeBanner("Banner");	
			// The 300x250 banner is named BannerLoading, which is the name mainpage.Start removes.
			admob.Admob.Instance().showBannerRelative(new admob.AdSize(300,250), admob.AdPosition.TOP_CENTER, 0,"BannerLoading");

			load.SetActive(true);
		Invoke ("homewait", 3); 
		}

		public void restart()
		{
			SceneManager.LoadScene("animal");
		}

		/// <summary>
		/// Neither restart nor next writes Levels, and ending writes only the levelslide keys.
		/// </summary>
		public void next()
		{
			SceneManager.LoadScene("levelanimal");
		}

		IEnumerator wait()
		{
			yield return new WaitForSeconds(80f);
			snow.SetActive(false);
		}
		/// <summary>
		/// Ends the five-second freeze used by levels 1 and 3: physics resumes on this object and
		/// both the inst and loads overlays are hidden, whichever of them the level showed.
		/// </summary>
		IEnumerator wait125()
		{
			yield return new WaitForSeconds(5f);
			GetComponent<Rigidbody>().isKinematic=false;
			inst.SetActive(false);
			loads.SetActive(false);
		}

		void homewait()
		{
			SceneManager.LoadScene("menu");
		}
}
