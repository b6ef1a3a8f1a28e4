/*
 * Builds the game's scenes in code and drives them. Make creates named objects and parts, and
 * MainMenu and Level1 lay out each scene and wire references into the game's scripts. Run advances
 * the engine in 0.02 s frames, and Contact delivers the physics messages that the engine never
 * produces. A builder runs no script code, because Awake and Start wait for the first Run, so all
 * wiring is in place before they run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The parts of level 1 that the example and the tests reach.
public class Level
{
    /// <summary>
    /// These fields are filled by Level1 with the scripts and objects that the caller inspects or
    /// passes to Contact.
    /// </summary>
    public levelToLoad loader;
    public gameMenu menu;
    public timer clock;
    public playerControl player;
    public GameObject key;
    public camMovement rig;
    public zInteractManeta lever;
    public zInteractEndDoor keyDoor;
}

// The host's part: builds the game's scenes in code, as the editor would, runs frames and sends
// the physics contacts that the engine stand-in does not detect.
public static class Scenes
{
    public const float frame = 0.02f;

    public static GameObject Make(string name, Transform parent = null)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        return obj;
    }

    public static T Make<T>(string name) where T : Component, new()
    {
        return Make(name).AddComponent<T>();
    }

    /// <summary>
    /// Runs seconds / frame frames, rounded to the nearest count so that float error in the
    /// quotient is absorbed: 0.1 s gives 5 frames, while 0.01 s, exactly half a frame, rounds to
    /// even and runs 0 frames.
    /// </summary>
    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / frame); i++)
        {
            Engine.Frame(frame);
        }
    }

    // what the physics engine sends both objects on a contact
    public static void Contact(string message, GameObject a, GameObject b)
    {
        // For OnTrigger* messages each side gets the other's Collider, otherwise a new Collision
        // naming the other, and a receives it before b. For example, Contact("OnTriggerEnter",
        // player, key) gives the player the key's Collider and the key the player's.
        a.SendMessage(message, message.StartsWith("OnTrigger") ? b.GetComponent<Collider>() : new Collision(b));
        b.SendMessage(message, message.StartsWith("OnTrigger") ? a.GetComponent<Collider>() : new Collision(a));
    }

    // scene "main", index 0
    public static gameMenu MainMenu()
    {
        foreach (string name in new[] { "mainMenu", "mainOption", "mainChapter", "mainChapter1", "mainChapter2", "mainChapter3", "mainChapter4",
            "mainChapterPuzzle", "mainChapterArcade", "mainLock1", "mainLock2", "mainLock3", "mainLock4", "mainLockBonus", "logoScreen" })
        {
            Make(name);
        }
        Common();
        Timer(true);
        return Menu();
    }

    // scene 1: the end trigger leads to level 2
    public static Level Level1()
    {
        foreach (string name in new[] { "movieS", "gameControls", "deadScreen", "loadingScreen", "endMenu", "gameMenu" })
        {
            Make(name);
        }
        Common();
        var level = new Level { menu = Menu(), clock = Timer(false) };

        level.loader = Make<levelToLoad>("endTrigger");
        // The engine never tests overlaps, so this trigger at z = -12 fires only when Contact is
        // called with it, wherever the player stands.
        level.loader.gameObject.AddComponent<Collider>();
        level.loader.transform.position = new Vector3(0, 0, -12);
        level.loader.Level = 2;
        level.loader.level1 = true;
        level.loader.black = Make<Image>("blackScreen");
        level.loader.levelUI = Make<Text>("levelText");
        level.loader.intro = Make("intro");

        GameObject player = Make("Player");
        player.tag = "player";
        player.AddComponent<Collider>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        level.player = player.AddComponent<playerControl>();
        level.player.anim = player.AddComponent<Animator>();
        // As a child of the player it follows it: its world position is the player's position plus
        // the player's rotation applied to its local offset.
        level.player.sange = Make("blood", player.transform);
        level.player.keyMesh = Make("keyMesh");
        level.player.audioKey = Make<AudioSource>("keySound");
        level.player.audioDeath = Make<AudioSource>("deathSound");
        level.player.pasi = new AudioClip("steps");
        level.player.audioWater = new AudioClip("water");
        level.player.death = new AudioClip("death");
        Make("target");
        level.key = Make("key");
        level.key.tag = "key";
        level.key.AddComponent<Collider>();
        level.key.transform.position = new Vector3(0, 0, -8);

        level.rig = Make<camMovement>("cameraRig");
        // Set after parenting, so (0, 5, -8) is a world position; the rig is still at the origin
        // and unturned, so the local offset is also (0, 5, -8).
        Make("Camera", level.rig.transform).transform.position = new Vector3(0, 5, -8);

        level.lever = Make<zInteractManeta>("lever");
        level.lever.gameObject.AddComponent<Collider>();
        level.lever.gameObject.AddComponent<AudioSource>();
        level.lever.transform.position = new Vector3(1, 0, -5);
        level.lever.door = Make("leverDoor");
        level.lever.trapSound = level.lever.door.AddComponent<AudioSource>();
        level.lever.position = true;
        level.lever.directie = new Vector3(0, 3, 0);
        level.lever.speed = 2;

        level.keyDoor = Make<zInteractEndDoor>("keyDoor");
        level.keyDoor.gameObject.AddComponent<Collider>();
        level.keyDoor.gameObject.AddComponent<AudioSource>();
        level.keyDoor.door = Make("keyDoorLeaf");
        level.keyDoor.door.transform.position = new Vector3(0, 0, -10);
        level.keyDoor.directie = new Vector3(0, 4, 0);
        level.keyDoor.speed = 2;
        level.keyDoor.loked = new AudioClip("locked");
        level.keyDoor.unloked = new AudioClip("unlocked");
        return level;
    }

    // the loading screens and the menu sounds that both scenes have
    static void Common()
    {
        foreach (string name in new[] { "loadingScreenA", "loadingScreenB", "loadingScreenC" })
        {
            Make(name);
        }
        foreach (string name in new[] { "next", "back", "start" })
        {
            Make<AudioSource>(name);
        }
    }

    static gameMenu Menu()
    {
        gameMenu menu = Make<gameMenu>("canvas");
        menu.musicClip = menu.gameObject.AddComponent<AudioSource>();
        return menu;
    }

    // the level timer, with the list of the 16 best times in the main menu
    static timer Timer(bool bestTimes)
    {
        timer clock = Make<timer>("timer");
        // Each Text goes in two fields, the component and its object; for example, timertext and
        // timertextOBJ both refer to the object timerText.
        clock.timertextOBJ = (clock.timertext = Make<Text>("timerText")).gameObject;
        clock.recordtextOBJ = (clock.recordtext = Make<Text>("recordText")).gameObject;
        clock.finaltextOBJ = (clock.finaltext = Make<Text>("finalText")).gameObject;
        clock.totaltextOBJ = (clock.totaltext = Make<Text>("totalText")).gameObject;
        // The bestTimes test sits in the loop condition, so false touches no field; with true, n =
        // 3 puts the Text on object bestTime3 into the field timertext3.
        for (int n = 1; bestTimes && n <= 16; n++)
        {
            // GetField gives null when timer has no public instance field of that name, and
            // SetValue on null then throws, so timertext1 to timertext16 must exist.
            typeof(timer).GetField("timertext" + n).SetValue(clock, Make<Text>("bestTime" + n));
        }
        return clock;
    }
}
