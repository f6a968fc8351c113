/*
 * Runs xUnit checks of the game scripts. Each test builds a scene through Scenes, or attaches a
 * script to a bare object and wires its fields, then delivers trigger entries and runs
 * quarter-second frames. The constructor resets the engine's static state before each test, and
 * the assembly attribute turns off parallel runs because every test shares that state. Timed
 * checks bracket each wait: one assertion a frame before the wait ends and one on the frame that
 * reaches it, so a wait that ends a frame early or late fails.
 */
using System.Linq;
using Heyzap;
using SWS;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds its scene as the start does, with the scripts of src/, from a clean engine.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so Reset runs before every one; without it, the
    /// objects, routines, prefs and ad flags of earlier tests would leak into later frames.
    /// </summary>
    public GameTests() => Engine.Reset();

    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// The truck's and the cow's colliders are the values the tests pass as OnTriggerEnter
    /// arguments.
    /// </summary>
    static Collider Truck(pickanimal cage) => cage.truck125.GetComponent<Collider>();
    static Collider Animal(pickanimal cage) => cage.cow1.GetComponent<Collider>();
    static T Attach<T>() where T : MonoBehaviour, new() => new GameObject(typeof(T).Name).AddComponent<T>();
    /// <summary>
    /// Returns lock indices, not level numbers: index i is the lock of level i + 2, so { 1 } means
    /// only level 3 is open.
    /// </summary>
    static int[] Lifted(setlevel select) => Enumerable.Range(0, 12).Where(i => !select.loc[i].activeSelf).ToArray();

    static pickanimal Level(int level)
    {
        // A level of 0 or less writes nothing, leaving GetInt("Levels") at its default of 0.
        if (level > 0) PlayerPrefs.SetInt("Levels", level);
        var cage = Scenes.Animal();
        Engine.Frame(0);
        return cage;
    }

    static failed FailZone()
    {
        var zone = Attach<failed>();
        zone.fail = new GameObject("fail");
        // The fail panel starts hidden so that a test can see it activate.
        zone.fail.SetActive(false);
        return zone;
    }

    static void Finish(pickanimal cage)
    {
        // end is activated first because SendMessage does nothing on an inactive object.
        cage.end.SetActive(true);
        cage.end.SendMessage("OnTriggerEnter", Animal(cage));
    }

    [Fact]
    public void Menu_starts_the_ads_and_its_buttons_load_and_open()
    {
        var menu = Scenes.Menu();
        Engine.Frame(0);
        Assert.Equal(new[] { "Banner" }, AdRecord.banners);
        Assert.True(Advertisement.IsReady());
        menu.rate();
        menu.moreus();
        // Distinct makes rate and moreus count only if they opened two different store addresses.
        Assert.Equal(2, Application.openedURLs.Distinct().Count(u => u.StartsWith("https://play.google.com/store/")));
        menu.play();
        Assert.Equal("levelanimal", Scene);
    }

    [Fact]
    public void Ads_start_every_network_at_scene_start()
    {
        Attach<ads>();
        Engine.Frame(0);
        Assert.True(Advertisement.IsReady() && AppLovin.IsPreloadedInterstitialVideo());
        HZInterstitialAd.Show();
        Assert.Equal(new[] { "Heyzap" }, AdRecord.shown);
    }

    [Fact]
    public void Level_select_lifts_only_unlocked_locks_and_its_buttons_load()
    {
        // Only the lowercase value is expected to lift a lock: level 3's lock, index 1, opens,
        // while level 4's, stored as "Unlocked", stays shut.
        PlayerPrefs.SetString("levelslide3", "unlocked");
        PlayerPrefs.SetString("levelslide4", "Unlocked");
        var select = Scenes.LevelSelect();
        Engine.Frame(0);
        Assert.Equal(new[] { 1 }, Lifted(select));
        select.level7();
        // The three checks are compared as one tuple, so a mismatch shows all three values.
        Assert.Equal((7, true, "animal"), (PlayerPrefs.GetInt("Levels"), select.load.activeSelf, Scene));
        select.backmain();
        Assert.Equal("menu", Scene);
    }

    /// <summary>
    /// Finishing level 12 is expected to lift index 11, the lock of level 13; finishing with level
    /// 0 or 13 lifts none.
    /// </summary>
    [Theory]
    [InlineData(12, new[] { 11 })]
    [InlineData(0, new int[0])]
    [InlineData(13, new int[0])]
    public void Finishing_a_level_lifts_the_next_lock(int level, int[] lifted)
    {
        var cage = Level(level);
        Finish(cage);
        // Half a second is the completion wait that
        // Animal_at_the_end_completes_the_level_and_unlocks_the_next expects, so it has ended
        // before next() loads level select.
        Scenes.Run(0.5f);
        cage.truck125.GetComponent<mainscript>().next();
        var select = Scenes.LevelSelect();
        Engine.Frame(0);
        Assert.Equal(lifted, Lifted(select));
    }

    [Fact]
    public void Level_build_places_the_truck_and_sets_the_scene()
    {
        var game = Level(2).truck125.GetComponent<mainscript>();
        // Values print with two decimals, and eulerAngles wraps into 0–360, so a yaw set as −90
        // would also read 270.00.
        Assert.Equal("(836.44, 52.47, 106.48) (0.00, 270.00, 0.00)", $"{game.transform.position} {game.transform.eulerAngles}");
        Assert.True(game.level2.activeSelf && game.realanimallevel2.activeSelf && game.rain.activeSelf && !game.snow.activeSelf);
        Assert.Equal("skybox1", RenderSettings.skybox.name);
        Assert.Equal(new[] { false, false }, game.lights.Select(l => l.activeSelf));
    }

    [Theory]
    [InlineData(9, false)]
    [InlineData(10, true)]
    public void Night_levels_turn_the_lights_back_on(int level, bool lit)
    {
        var game = Level(level).truck125.GetComponent<mainscript>();
        Assert.Equal(new[] { lit, lit }, game.lights.Select(l => l.activeSelf));
    }

    [Fact]
    public void Level3_frees_the_truck_after_5s_and_ends_the_snow_at_80s()
    {
        var game = Level(3).truck125.GetComponent<mainscript>();
        // 4.75 s is nineteen frames, one short of 5 s, where the truck must still be held; the
        // next frame reaches 5.00 and must free it.
        Scenes.Run(4.75f);
        Assert.True(game.GetComponent<Rigidbody>().isKinematic && game.loads.activeSelf);
        Scenes.Run(0.25f);
        Assert.False(game.GetComponent<Rigidbody>().isKinematic || game.loads.activeSelf || game.inst.activeSelf);
        // Another 74.75 s brings the total to 79.75 with snow still on; the last frame reaches 80.
        Scenes.Run(74.75f);
        Assert.True(game.snow.activeSelf);
        Scenes.Run(0.25f);
        Assert.False(game.snow.activeSelf);
    }

    [Fact]
    public void Without_a_stored_level_the_truck_stays_where_it_was()
    {
        var game = Level(0).truck125.GetComponent<mainscript>();
        Assert.Equal("(0.00, 0.00, 0.00)", game.transform.position.ToString());
        Assert.Null(RenderSettings.skybox);
    }

    [Fact]
    public void Pause_resume_home_restart_and_next()
    {
        var game = Level(1).truck125.GetComponent<mainscript>();
        // With AppLovin preloaded, pause is expected to show AppLovin rather than fall back to
        // Heyzap.
        AppLovin.PreloadInterstitial();
        game.pause();
        Assert.Equal((0.01f, 0f, true), (Time.timeScale, AudioListener.volume, game.pausepanel.activeSelf));
        Assert.Equal(new[] { "AppLovin" }, AdRecord.shown);
        game.resume();
        Assert.Equal((1f, 1f, false), (Time.timeScale, AudioListener.volume, game.pausepanel.activeSelf));
        game.pause();
        game.home();
        Assert.Equal(new[] { "BannerLoading" }, AdRecord.banners);
        Assert.True(game.load.activeSelf);
        // The waits here count at full speed, so the test expects home to undo pause's 0.01
        // timeScale; at 0.01, three seconds would take 300. 2.75 s must not load the menu, and 3 s
        // must.
        Scenes.Run(2.75f);
        Assert.NotEqual("menu", Scene);
        Scenes.Run(0.25f);
        Assert.Equal("menu", Scene);
        // LoadScene cleared every object, so the menu is rebuilt to check that its Start puts
        // "Banner" back in place of "BannerLoading".
        Scenes.Menu();
        Engine.Frame(0);
        Assert.Equal(new[] { "Banner" }, AdRecord.banners);
        // game's object is gone from the engine, but the script instance still answers direct
        // calls.
        game.restart();
        Assert.Equal("animal", Scene);
        game.next();
        Assert.Equal("levelanimal", Scene);
    }

    [Fact]
    public void Countdown_drops_each_second_and_times_up_once()
    {
        var clock = Scenes.Animal().timerss.GetComponent<timer>();
        clock.timeLeft = 2;
        Engine.Frame(0);
        Assert.Equal(" 2", clock.countdownText.text);
        // 1.25 s is five frames, one past the first whole second.
        Scenes.Run(1.25f);
        Assert.Equal(" 1", clock.countdownText.text);
        // Thirty seconds runs far past zero, so the single "AdMob" entry in shown checks that
        // time-up acts only once.
        Scenes.Run(30);
        Assert.Equal(("Times Up!", 0f, true), (clock.countdownText.text, AudioListener.volume, clock.over.activeSelf));
        Assert.Equal(new[] { "AdMob" }, AdRecord.shown);
    }

    [Fact]
    public void Cage_pickup_stops_the_truck_then_loads_the_animals()
    {
        var cage = Level(0);
        var truck = cage.truck125;
        cage.gameObject.SendMessage("OnTriggerEnter", Truck(cage));
        Assert.False(cage.timerss.GetComponent<timer>().enabled || truck.GetComponent<RCC_CarControllerV3>().enabled);
        Assert.True(truck.GetComponent<Rigidbody>().isKinematic && cage.door.GetComponent<Animator>().GetBool("cage"));
        // Nothing may start before the 3 s mark; the next frame reaches it.
        Scenes.Run(2.75f);
        Assert.False(cage.cowsound.isPlaying || cage.end.activeSelf);
        Scenes.Run(0.25f);
        Assert.True(cage.cowsound.isPlaying && cage.trucktrue.activeSelf && !cage.truckfalse.activeSelf && cage.camera1.activeSelf && cage.end.activeSelf);
        Assert.True(cage.cow1.GetComponent<splineMove>().moving && cage.sheep.GetComponent<splineMove>().moving);
        // 3 + 16.75 = 19.75 s with the cow still animating; at 20 s both Animation components must
        // be off.
        Scenes.Run(16.75f);
        Assert.True(cage.cow1.GetComponent<Animation>().enabled);
        Scenes.Run(0.25f);
        Assert.False(cage.cow1.GetComponent<Animation>().enabled || cage.sheep.GetComponent<Animation>().enabled);
    }

    [Fact]
    public void Other_pickups_differ_where_their_scripts_say()
    {
        var cage = Level(0);
        var zebras = Pickup<pickzebras>(cage);
        var goats = Pickup<level2pick>(cage);
        var cows = Pickup<endingwithtrack>(cage);
        // dammy is deactivated before the frame, so its later activation shows that the goats'
        // pickup turned it on.
        goats.dammy.SetActive(false);
        Engine.Frame(0);
        cows.gameObject.SendMessage("OnTriggerEnter", Truck(cage));
        Assert.True(cage.truck125.GetComponent<RCC_CarControllerV3>().enabled && cage.truck125.GetComponent<Rigidbody>().isKinematic);
        zebras.gameObject.SendMessage("OnTriggerEnter", Truck(cage));
        goats.gameObject.SendMessage("OnTriggerEnter", Truck(cage));
        Scenes.Run(3);
        Assert.False(cows.magic.activeSelf || goats.real.activeSelf);
        Assert.True(goats.dammy.activeSelf && cows.amimal3.GetComponent<splineMove>().moving);
        // At 3 + 17 = 20 s, the goats' animation must be off while the zebras' is still on; 15 s
        // more (35 s) turns the zebras' off.
        Scenes.Run(17);
        Assert.False(goats.goat.GetComponent<Animation>().enabled);
        Assert.True(zebras.zebra.GetComponent<Animation>().enabled);
        Scenes.Run(15);
        Assert.False(zebras.zebra.GetComponent<Animation>().enabled);
    }

    /// <summary>
    /// Wires a pickup by reflection, checked in this order: each public AudioSource field gets a
    /// source on the script's object; truck125 and timers get the cage scene's truck and timer
    /// object; every other GameObject field gets a new active object with Animator, splineMove and
    /// Animation.
    /// </summary>
    static T Pickup<T>(pickanimal cage) where T : MonoBehaviour, new()
    {
        var script = Attach<T>();
        foreach (var field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(AudioSource)) field.SetValue(script, script.gameObject.AddComponent<AudioSource>());
            else if (field.Name == "truck125") field.SetValue(script, cage.truck125);
            else if (field.Name == "timers") field.SetValue(script, cage.timerss);
            else if (field.FieldType == typeof(GameObject))
            {
                var part = new GameObject(field.Name);
                part.AddComponent<Animator>();
                part.AddComponent<splineMove>();
                part.AddComponent<Animation>();
                field.SetValue(script, part);
            }
        }
        return script;
    }

    [Fact]
    public void Animal_at_the_end_completes_the_level_and_unlocks_the_next()
    {
        var cage = Level(4);
        var complete = cage.end.GetComponent<ending>().complete;
        Finish(cage);
        // 0.25 s is not enough and 0.5 s is.
        Scenes.Run(0.25f);
        Assert.False(complete.activeSelf);
        Scenes.Run(0.25f);
        Assert.True(complete.activeSelf);
        Assert.Equal((0f, "unlocked"), (AudioListener.volume, PlayerPrefs.GetString("levelslide5")));
        Assert.Equal(new[] { "AdMob" }, AdRecord.shown);
    }

    [Fact]
    public void After_pause_the_waits_stretch_a_hundredfold()
    {
        var cage = Level(0);
        var complete = cage.end.GetComponent<ending>().complete;
        cage.truck125.GetComponent<mainscript>().pause();
        Finish(cage);
        // Paused at timeScale 0.01, each quarter-second frame adds 0.0025 s, so the half-second
        // wait needs 200 frames, 50 s: Run(49) gives 196 frames (0.49 s), and one more second adds
        // the four that reach 0.5.
        Scenes.Run(49);
        Assert.False(complete.activeSelf);
        Scenes.Run(1);
        Assert.True(complete.activeSelf);
    }

    [Theory]
    [InlineData("Unity Ads", "Unity Ads")]
    [InlineData("AppLovin", "AppLovin")]
    [InlineData("AdMob", "Heyzap")]
    public void Completion_failure_and_time_up_fall_back_to_AdMob_and_pause_to_Heyzap(string network, string pauseNetwork)
    {
        var cage = Level(0);
        var zone = FailZone();
        void Ready()
        {
            if (network == "Unity Ads") Advertisement.Initialize("game");
            if (network == "AppLovin") AppLovin.PreloadInterstitial();
            HZInterstitialAd.Fetch();
        }
        Ready();
        Finish(cage);
        Scenes.Run(0.5f);
        Ready();
        cage.timerss.GetComponent<timer>().timeLeft = 0;
        // With timeLeft at 0, one zero-second frame is expected to trigger time-up.
        Engine.Frame(0);
        Ready();
        zone.gameObject.SendMessage("OnTriggerEnter", Truck(cage));
        Ready();
        cage.truck125.GetComponent<mainscript>().pause();
        // Completion, time-up and failure are expected to show the ready network, or AdMob when
        // neither Unity Ads nor AppLovin is ready; pause shows that network, or otherwise Heyzap.
        Assert.Equal(new[] { network, network, network, pauseNetwork }, AdRecord.shown);
    }

    [Fact]
    public void Failure_zone_slows_time_mutes_and_shows_an_ad()
    {
        var zone = FailZone();
        zone.gameObject.SendMessage("OnTriggerEnter", Truck(Level(0)));
        Assert.Equal((0.01f, 0f, true), (Time.timeScale, AudioListener.volume, zone.fail.activeSelf));
        Assert.Equal(new[] { "AdMob" }, AdRecord.shown);
    }

    [Fact]
    public void Farm_gate_opens_while_the_truck_is_inside()
    {
        var cage = Level(0);
        var gate = Attach<doorfarm>();
        var animator = gate.gameObject.AddComponent<Animator>();
        Engine.Frame(0);
        gate.gameObject.SendMessage("OnTriggerEnter", Truck(cage));
        Assert.True(animator.GetBool("isopen"));
        // Leaving the trigger must close the gate again.
        gate.gameObject.SendMessage("OnTriggerExit", Truck(cage));
        Assert.False(animator.GetBool("isopen"));
    }

    [Fact]
    public void Music_zone_plays_the_song_for_10s()
    {
        var cage = Level(0);
        var zone = Attach<music>();
        zone.song = zone.gameObject.AddComponent<AudioSource>();
        zone.gameObject.SendMessage("OnTriggerEnter", Truck(cage));
        // At 9.75 s the song still plays; at 10 s it must have stopped.
        Scenes.Run(9.75f);
        Assert.True(zone.song.isPlaying);
        Scenes.Run(0.25f);
        Assert.False(zone.song.isPlaying);
    }

    [Fact]
    public void Triggers_ignore_other_tags()
    {
        var cage = Level(0);
        var zone = FailZone();
        var gate = Attach<doorfarm>();
        var animator = gate.gameObject.AddComponent<Animator>();
        var radio = Attach<music>();
        radio.song = radio.gameObject.AddComponent<AudioSource>();
        Engine.Frame(0);
        // Each trigger gets a collider with the wrong tag for it: the cow's reaches the four
        // scripts here, and the truck's reaches end below. The 4 s run outlasts the cage's 3 s
        // delay, so a pickup started by mistake would show.
        foreach (var o in new[] { cage.gameObject, zone.gameObject, gate.gameObject, radio.gameObject }) o.SendMessage("OnTriggerEnter", Animal(cage));
        cage.end.SetActive(true);
        cage.end.SendMessage("OnTriggerEnter", Truck(cage));
        Scenes.Run(4);
        Assert.True(cage.timerss.GetComponent<timer>().enabled && Time.timeScale == 1);
        Assert.False(zone.fail.activeSelf || animator.GetBool("isopen") || radio.song.isPlaying || cage.cowsound.isPlaying || cage.end.GetComponent<ending>().complete.activeSelf);
    }

    [Fact]
    public void Camera_closes_a_quarter_of_the_way_and_looks_at_the_target()
    {
        var follow = Attach<camera>();
        follow.target = new GameObject("target").transform;
        follow.offset = new Vector3(0, 4, 0);
        // The desired point is the target at the origin plus the offset, (0, 4, 0). The expected
        // (3, 4, 0) is a quarter of the way from (4, 4, 0) toward it.
        follow.transform.position = new Vector3(4, 4, 0);
        Engine.Frame(0);
        Assert.Equal("(3.00, 4.00, 0.00)", follow.transform.position.ToString());
        // Looking from (3, 4, 0) at the origin gives d = (−3, −4, 0), and atan2(−3, 0) = −90°,
        // wrapped to 270; the check compares to three decimals.
        Assert.Equal(270, follow.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void Correct_path_zeroes_the_roll_only()
    {
        var path = Attach<correctpath>();
        // Only the roll is expected to clear: (10, 45, 30) becomes (10, 45, 0).
        path.transform.eulerAngles = new Vector3(10, 45, 30);
        path.Setposition();
        Assert.Equal("(10.00, 45.00, 0.00)", path.transform.eulerAngles.ToString());
    }

    [Fact]
    public void Audiotime_restores_volume_and_time_at_scene_start()
    {
        // Set to the values pause leaves before the script exists, so its Start must restore them.
        Time.timeScale = 0.01f;
        AudioListener.volume = 0;
        Attach<audiotime>();
        Engine.Frame(0);
        Assert.Equal((1f, 1f), (AudioListener.volume, Time.timeScale));
    }
}
