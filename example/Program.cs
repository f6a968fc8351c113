// The start: does the engine's part with the stand-in of stubs/ and no more. It builds each scene that the
// scripts load by name from GameObjects with the scripts of src/ attached and their inspector fields wired,
// presses the buttons a player presses, delivers the trigger entries that the drive and the animals' walk
// cause, runs frames and prints what the scripts did.
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from new GameObjects. Every GameObject registers itself with the engine when
/// constructed, and SceneManager.LoadScene clears that registry, so a scene must be built only
/// after the load that names it, as Main does.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The tag is set before activation. An inactive object gets no Start or Update from
    /// Engine.Frame, is skipped by FindGameObjectsWithTag and ignores SendMessage, so passing false
    /// keeps a panel or level object dormant until a script activates it.
    /// </summary>
    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        return o;
    }

    /// <summary>Runs frames of a quarter second for that many seconds; the engine scales each by Time.timeScale.</summary>
    public static void Run(float seconds)
    {
        // Frames start at t = 0 and stop once t reaches seconds, so Run(1) gives four frames and
        // Run(0.5f) gives two. A length that is not a multiple of 0.25 rounds up: Run(0.3f) still
        // runs two frames, half a second.
        for (float t = 0; t < seconds; t += 0.25f) Engine.Frame(0.25f);
    }

    public static mainpage Menu()
    {
        Make("audio").AddComponent<audiotime>();
        Make("ads").AddComponent<ads>();
        return Make("menu").AddComponent<mainpage>();
    }

    public static setlevel LevelSelect()
    {
        Make("audio").AddComponent<audiotime>();
        var select = Make("levels").AddComponent<setlevel>();
        select.load = Make("load", false);
        // Twelve locks named for levels 2 to 13. Index i holds the lock of level i + 2, the same
        // mapping ShowLocks uses to print them.
        select.loc = Enumerable.Range(2, 12).Select(n => Make("lock of level " + n)).ToArray();
        return select;
    }

    /// <summary>The gameplay scene, one cage with pickanimal; its fields reach every other part.</summary>
    public static pickanimal Animal()
    {
        Make("audio").AddComponent<audiotime>();
        var truck = Make("truck", tag: "truck");
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<Collider>();
        truck.AddComponent<RCC_CarControllerV3>();
        var game = truck.AddComponent<mainscript>();
        // Only public fields whose declared type is exactly GameObject are filled, each with an
        // inactive object named after the field. Array fields such as lights are left alone;
        // Skyboxes is set on the next line.
        foreach (var field in typeof(mainscript).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(game, Make(field.Name, false));
        game.Skyboxes = Enumerable.Range(0, 4).Select(i => new Material { name = "skybox" + i }).ToArray();
        // Two active objects tagged "onn", so a tag search made at scene start finds both; if they
        // were inactive, FindGameObjectsWithTag would return neither.
        Make("light1", tag: "onn");
        Make("light2", tag: "onn");

        var clock = Make("timer").AddComponent<timer>();
        clock.countdownText = clock.gameObject.AddComponent<Text>();
        clock.over = Make("over", false);
        // A 120 second countdown; Main runs only six seconds of it before the truck reaches the
        // cage.
        clock.timeLeft = 120;

        var cage = Make("cage").AddComponent<pickanimal>();
        cage.truck125 = truck;
        cage.door = Make("door");
        cage.door.AddComponent<Animator>();
        cage.camera1 = Make("camera1", false);
        cage.cow1 = Walker("cow1");
        cage.sheep = Walker("sheep");
        // The cage keeps the timer's object, not the script, so callers reach the timer through
        // GetComponent<timer>().
        cage.timerss = clock.gameObject;
        cage.truckfalse = Make("truckfalse");
        cage.trucktrue = Make("trucktrue", false);
        cage.end = Make("end", false);
        cage.end.AddComponent<ending>().complete = Make("complete", false);
        cage.cowsound = cage.gameObject.AddComponent<AudioSource>();

        var follow = Make("camera").AddComponent<camera>();
        follow.target = truck.transform;
        follow.offset = new Vector3(0, 5, -10);
        return cage;
    }

    /// <summary>
    /// An object tagged "animal" carrying splineMove, Animation and a Collider; the Collider is
    /// what Main hands to the end trigger's OnTriggerEnter.
    /// </summary>
    static GameObject Walker(string name)
    {
        var animal = Make(name, tag: "animal");
        animal.AddComponent<splineMove>();
        animal.AddComponent<Animation>();
        animal.AddComponent<Collider>();
        return animal;
    }
}

public static class Program
{
    static void Say(string line) => Console.WriteLine(line);
    /// <summary>
    /// Reads the name that the last LoadScene stored; before any load it is null.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Prints the levels whose lock object is still active, mapping index i back to level i + 2;
    /// with all twelve active it prints 2 to 13.
    /// </summary>
    static void ShowLocks(setlevel select) =>
        Say("locked levels: " + string.Join(" ", select.loc.Select((o, i) => (o, level: i + 2)).Where(p => p.o.activeSelf).Select(p => p.level)));

    public static int Main(string[] args)
    {
        // Matches the public setlevel method named "level" plus the single argument, ignoring
        // case, so "7" selects level7. No argument, several arguments, or one that names no such
        // method leaves null.
        var button = typeof(setlevel).GetMethods().FirstOrDefault(m => args.Length == 1 && m.Name.Equals("level" + args[0], StringComparison.OrdinalIgnoreCase));
        if (button == null)
        {
            Console.Error.WriteLine("usage: give one level button, 1 to 12");
            return 2;
        }

        Say("== menu");
        var menu = Scenes.Menu();
        // A zero-second frame runs each new script's Start without advancing time or ending any
        // wait.
        Engine.Frame(0);
        Say($"ads started: Unity Ads ready {UnityEngine.Advertisements.Advertisement.IsReady()}, AppLovin preloaded {AppLovin.IsPreloadedInterstitialVideo()}; banners up: {string.Join(", ", AdRecord.banners)}");
        menu.play();

        Say("== " + Scene);
        var select = Scenes.LevelSelect();
        Engine.Frame(0);
        ShowLocks(select);
        // Pressed by reflection, with no arguments, on the freshly built level-select script.
        button.Invoke(select, null);
        Say($"pressed {button.Name}: Levels = {PlayerPrefs.GetInt("Levels")}");

        Say("== " + Scene);
        var cage = Scenes.Animal();
        var truck = cage.truck125;
        var game = truck.GetComponent<mainscript>();
        var clock = cage.timerss.GetComponent<timer>();
        Engine.Frame(0);
        Say($"truck at {truck.transform.position}, rotation {truck.transform.eulerAngles}, skybox {RenderSettings.skybox?.name}");
        Say($"rain {game.rain.activeSelf}, snow {game.snow.activeSelf}, lights on {game.lights.Count(l => l.activeSelf)} of {game.lights.Length}");
        for (var second = 0; second < 6; second++)
        {
            Scenes.Run(1);
            Say("countdown:" + clock.countdownText.text);
        }

        Say("the truck drives into the cage");
        // Hands the truck's collider to every script on the cage object, as a physics trigger
        // entry would; nothing is delivered if the cage object is inactive.
        cage.gameObject.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
        Say($"timer on {clock.enabled}, car controller on {truck.GetComponent<RCC_CarControllerV3>().enabled}, truck kinematic {truck.GetComponent<Rigidbody>().isKinematic}, cage {cage.door.GetComponent<Animator>().GetBool("cage")}");
        Scenes.Run(3);
        Say($"3 s later: sound playing {cage.cowsound.isPlaying}, animals moving {cage.cow1.GetComponent<splineMove>().moving && cage.sheep.GetComponent<splineMove>().moving}, end trigger active {cage.end.activeSelf}");

        Say("the animals walk into the end trigger");
        // Both animals are sent in turn; cage.end must be active by now, or SendMessage drops
        // them.
        foreach (var animal in new[] { cage.cow1, cage.sheep }) cage.end.SendMessage("OnTriggerEnter", animal.GetComponent<Collider>());
        Scenes.Run(0.5f);
        // The key of the level after the stored one: with Levels 7 it reads "levelslide8", and
        // PlayerPrefs.GetString returns "" when nothing was written there.
        var next = "levelslide" + (PlayerPrefs.GetInt("Levels") + 1);
        Say($"0.5 s later: complete panel up {cage.end.GetComponent<ending>().complete.activeSelf}, {next} = {PlayerPrefs.GetString(next)}");
        game.next();

        Say("== " + Scene);
        // Level select is built again so that ShowLocks reflects what finishing the level wrote.
        select = Scenes.LevelSelect();
        Engine.Frame(0);
        ShowLocks(select);
        return 0;
    }
}
