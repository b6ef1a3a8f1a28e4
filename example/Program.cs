/*
 * Plays one session of the game's scripts outside Unity: it deletes the saved settings file so
 * that earlier runs cannot change the output, builds scenes through Scenes, runs timed frames,
 * presses buttons and sends contacts by hand, and prints what the scripts changed. A scene load
 * takes effect only at the end of a frame, so frames run before SceneManager.loadedScene is read
 * and the next scene is built.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The example: the host's part plays the main menu, level 1 and the way back to the menu.
PlayerPrefs.DeleteAll();

Console.WriteLine("== Main menu (scene \"main\")");
gameMenu menu = Scenes.MainMenu();
Scenes.Run(2.1f);
Console.WriteLine($"logo shown: {menu.logo.activeSelf}, loading screen A shown: {menu.LoadingScreen1.activeSelf}");
Scenes.Run(3);
Console.WriteLine($"loading screens done: {!menu.LoadingScreen3.activeSelf}, listener volume: {AudioListener.volume}");
menu.PlayGame();
Console.WriteLine($"Play: main menu shown: {menu.mMenu.activeSelf}, chapters shown: {menu.mChapter.activeSelf}");
Console.WriteLine($"Chapter A: {ChapterA(menu)}");
menu.Level1();
Scenes.Run(3.1f);
Console.WriteLine($"Level 1 pressed: the engine loads scene {SceneManager.loadedScene}");

Console.WriteLine("== Level 1 (scene 1)");
Level level = Scenes.Level1();
Scenes.Run(1);
Console.WriteLine($"HUD: \"{level.loader.levelUI.text}\", intro shown: {level.loader.intro.activeSelf}, timer shown: {level.clock.timertextOBJ.activeSelf}");
Scenes.Run(5);
Console.WriteLine($"intro over: {!level.loader.intro.activeSelf}, timer: {level.clock.timertext.text}");
// The press reaches GetButtonDown in the next frame only, while GetButton stays true until the
// release, so W is held through the 50 frames of Run(1).
Input.Press("W");
Scenes.Run(1);
Input.Release("W");
Scenes.Run(0.1f);
Console.WriteLine($"W held 1 s: player at {level.player.transform.position}");
// The engine detects no overlaps, so the player is placed at the lever by one OnTriggerStay sent
// to both objects before F is pressed.
Scenes.Contact("OnTriggerStay", level.lever.gameObject, level.player.gameObject);
Input.Press("F");
Scenes.Run(0.1f);
Input.Release("F");
Scenes.Run(2);
Console.WriteLine($"F at the lever: door at {level.lever.door.transform.position}");
Scenes.Contact("OnTriggerEnter", level.player.gameObject, level.key);
Console.WriteLine($"key touched: taken {playerControl.keyTaken}, key mesh shown: {level.player.keyMesh.activeSelf}");
Scenes.Contact("OnCollisionEnter", level.player.gameObject, level.keyDoor.gameObject);
Scenes.Run(3);
Console.WriteLine($"key door touched: {level.keyDoor.GetComponent<AudioSource>().clip.name} sound, door at {level.keyDoor.door.transform.position}");
Scenes.Contact("OnTriggerEnter", level.player.gameObject, level.loader.gameObject);
Scenes.Run(2.5f);
Console.WriteLine($"end trigger: end menu shown: {level.loader.end.activeSelf}, final {level.clock.finaltext.text}, saved progress {PlayerPrefs.GetInt("curentProgres")}, record {PlayerPrefs.GetFloat("curentTime1"):0.00} s");
level.menu.MainMenu();
// One frame is enough: at its end a pending load removes every object and sets loadedScene.
Scenes.Run(Scenes.frame);
Console.WriteLine($"main menu button: the engine loads scene \"{SceneManager.loadedScene}\"");

Console.WriteLine("== Main menu again");
menu = Scenes.MainMenu();
Scenes.Run(6);
menu.PlayGame();
Console.WriteLine($"Chapter A: {ChapterA(menu)}");
Console.WriteLine($"best time of level 1: {GameObject.Find("bestTime1").GetComponent<UnityEngine.UI.Text>().text}");

static string ChapterA(gameMenu menu)
{
    menu.ChapterA();
    var locks = new[] { menu.Lock1, menu.Lock2, menu.Lock3, menu.Lock4 };
    // Lock n sits at index n - 1, so active Lock2 to Lock4 give "levels locked: 2, 3, 4".
    return "levels locked: " + string.Join(", ", Enumerable.Range(1, 4).Where(n => locks[n - 1].activeSelf));
}
