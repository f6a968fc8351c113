/*
 * Drives a level-select screen. Start reads saved unlock flags from PlayerPrefs and hides the
 * matching lock objects. Each public level method shows AdMob ads, saves its level number under
 * "Levels" and loads the shared "animal" scene. Because every level method loads the same scene,
 * that saved number is the only per-level difference among them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class setlevel : MonoBehaviour
{
    /// <summary>
    /// This object is switched on just before the scene change in every level method, so it must be
    /// assigned or those methods throw.
    /// </summary>
    public GameObject load;
    /// <summary>
    /// loc[i] pairs with the PlayerPrefs key "levelslide" + (i + 2), so the array needs at least 12
    /// entries for every key checked in Start.
    /// </summary>
    public GameObject[] loc;

    void Start()
    {


        // Level 1 has no lock, so "levelslide2" maps to loc[0]. Only the exact string "unlocked"
        // hides a lock; a missing key or any other value leaves it visible. For example, with
        // "levelslide5" saved as "unlocked", loc[3] is deactivated.
        if (PlayerPrefs.GetString("levelslide2").Equals("unlocked"))
        {
            loc[0].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide3").Equals("unlocked"))
        {
            loc[1].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide4").Equals("unlocked"))
        {
            loc[2].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide5").Equals("unlocked"))
        {
            loc[3].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide6").Equals("unlocked"))
        {
            loc[4].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide7").Equals("unlocked"))
        {
            loc[5].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide8").Equals("unlocked"))
        {
            loc[6].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide9").Equals("unlocked"))
        {
            loc[7].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide10").Equals("unlocked"))
        {
            loc[8].gameObject.SetActive(false);
        }

        // Each check stands alone, so unlocks need not be in order: saving only "levelslide11"
        // hides loc[9] while the earlier locks stay visible.
        if (PlayerPrefs.GetString("levelslide11").Equals("unlocked")) {
            loc[9].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide12").Equals("unlocked")) {
            loc[10].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("levelslide13").Equals("unlocked")) {
            loc[11].gameObject.SetActive(false);
        }

    }

    
    void Update()
    {

    }

    /// <summary>
    /// Level1 through level12 differ only in the number they save. Each call requests an
    /// interstitial, places a top-left banner, persists "Levels", shows the load object and then
    /// switches scenes.
    /// </summary>
    public void Level1()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        // The value, for example 3 from level3, stays stored until another level method overwrites
        // it.
        PlayerPrefs.SetInt("Levels", 1);
        load.SetActive(true);
        // This is a non-additive load, so the current scene, including the load object activated
        // above, is replaced by "animal".
        SceneManager.LoadScene("animal");
    }

    public void level2()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 2);
        load.SetActive(true);
        SceneManager.LoadScene("animal");
    }

    public void level3()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 3);
        load.SetActive(true);
        SceneManager.LoadScene("animal");
    }

    public void level4()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 4);
        load.SetActive(true);
        SceneManager.LoadScene("animal");
    }

    public void level5()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 5);
        load.SetActive(true);
        SceneManager.LoadScene("animal");
    }

    public void level6()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 6);
        load.SetActive(true);
        SceneManager.LoadScene("animal");
    }

    public void level7()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 7);
        load.SetActive(true);
        SceneManager.LoadScene("animal");
    }

    public void level8()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 8);
        load.SetActive(true);
        SceneManager.LoadScene("animal");
    }

    public void level9()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 9);
        load.SetActive(true);
        SceneManager.LoadScene("animal");
    }

    public void level10()
    {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 10);
        load.SetActive(true);
        SceneManager.LoadScene("animal");
    }

    /// <summary>
    /// Its lock object is loc[9], hidden in Start when "levelslide11" is "unlocked".
    /// </summary>
    public void level11() {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 11);
        load.SetActive(true);
        SceneManager.LoadScene("animal");

    }

    public void level12() {
        admob.Admob.Instance().showInterstitial();
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "Banner");
        PlayerPrefs.SetInt("Levels", 12);
        load.SetActive(true);
        SceneManager.LoadScene("animal");

    }

    /// <summary>
    /// Returns to the "menu" scene without showing ads or changing any saved value.
    /// </summary>
    public void backmain() {
        SceneManager.LoadScene("menu");
    }
}
