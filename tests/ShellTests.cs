/*
 * These tests drive the game's main menu, levels, player, camera rig, credits and timer through
 * simulated time, key presses and physics contacts. They assert which panels are active, which
 * sounds play, what is saved in PlayerPrefs and which scene has been loaded. Each test inherits
 * World, so it begins with no saved settings and the scripts' static fields cleared. Calls to
 * Engine.Reset part-way through a test keep PlayerPrefs, which is how saving across runs is
 * checked. Most menu tests first wait six seconds so that the logo and loading sequence from the
 * first test has finished.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>
/// Each public method is one xUnit fact; the base constructor resets the world before every one of
/// them, so no test depends on another's state.
/// </summary>
public class ShellTests : World
{
    // job 1
    [Fact]
    public void MainMenuOpensThroughLogoAndLoadingScreens()
    {
        // Sound is switched on in the saved settings, yet the listener must stay silent until the
        // intro has finished.
        PlayerPrefs.SetInt("audioStatus", 1);
        gameMenu menu = MainMenu();
        Run(0.5f);
        Assert.True(menu.logo.activeSelf);
        Assert.False(menu.mOption.activeSelf || menu.mChapter.activeSelf || menu.mChapterArcade.activeSelf || menu.Lock1.activeSelf || menu.LockBonus.activeSelf);
        Assert.False(menu.LoadingScreen1.activeSelf || menu.LoadingScreen2.activeSelf || menu.LoadingScreen3.activeSelf);
        Assert.Equal(0, AudioListener.volume);

        // The timeline checked here is: logo up to 2.5 s, loading screen 1 from 2.5 s, screen 2
        // from 3.5 s, screen 3 from 4.5 s, and from 5.5 s the menu with volume 1 and music
        // playing.
        Run(2);
        Assert.False(menu.logo.activeSelf);
        Assert.True(menu.LoadingScreen1.activeSelf);
        Run(1);
        Assert.True(menu.LoadingScreen2.activeSelf && !menu.LoadingScreen1.activeSelf);
        Run(1);
        Assert.True(menu.LoadingScreen3.activeSelf && !menu.LoadingScreen2.activeSelf);
        Assert.False(menu.musicClip.isPlaying);
        Run(1);
        Assert.False(menu.LoadingScreen3.activeSelf);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(menu.musicClip.isPlaying);
    }

    // job 2
    [Fact]
    public void MenuNavigationAndLevelSelect()
    {
        // Saved progress 2 opens levels 1 and 2, so level 3 stays locked while level 2 can be
        // started.
        PlayerPrefs.SetInt("curentProgres", 2);
        gameMenu menu = MainMenu();
        Run(6);
        menu.Option();
        Assert.True(menu.mOption.activeSelf && !menu.mMenu.activeSelf && menu.next.isPlaying);
        menu.Back();
        Assert.True(menu.mMenu.activeSelf && !menu.mOption.activeSelf && menu.backSound.isPlaying);
        menu.PlayGame();
        Assert.True(menu.mChapter.activeSelf && !menu.mMenu.activeSelf);
        menu.ChapterB();
        Assert.True(menu.mChapter2.activeSelf && !menu.mChapter.activeSelf && menu.Lock1.activeSelf);
        menu.BackChapter();
        Assert.True(menu.mChapter.activeSelf && !menu.mChapter2.activeSelf && !menu.Lock1.activeSelf);
        menu.ChapterA();

        // the check: a locked level's button does nothing
        menu.Level3();
        // Four seconds would be more than enough for a started load, so an unchanged screen and a
        // null scene show the press was ignored.
        Run(4);
        Assert.False(menu.LoadingScreen1.activeSelf);
        Assert.Null(SceneManager.loadedScene);

        menu.Level2();
        Assert.True(menu.start.isPlaying && menu.LoadingScreen1.activeSelf);
        // Level 2 shows loading screen 3 at 2.5 s and still has no scene loaded, then "2" is
        // loaded by 3.5 s.
        Run(2.5f);
        Assert.True(menu.LoadingScreen3.activeSelf);
        Assert.Null(SceneManager.loadedScene);
        Run(1);
        Assert.Equal("2", SceneManager.loadedScene);
    }

    // job 2: each chapter locks exactly its levels above the saved progress; level 1 is always open
    [Fact]
    public void ChapterLocksFollowTheProgress()
    {
        gameMenu menu = MainMenu();
        Run(6);
        menu.PlayGame();
        // Every progress value from 0 to 16 is tried, one past each of the sixteen level numbers,
        // so each lock is seen both on and off.
        for (int progress = 0; progress <= 16; progress++)
        {
            PlayerPrefs.SetInt("curentProgres", progress);
            // One frame lets the menu read the new progress before the chapters are opened again.
            Run(frame);
            for (int chapter = 0; chapter < 4; chapter++)
            {
                // The chapter index picks the matching button, so chapter 0 is A and chapter 3 is
                // D.
                new System.Action[] { menu.ChapterA, menu.ChapterB, menu.ChapterC, menu.ChapterD }[chapter]();
                GameObject[] locks = { menu.Lock1, menu.Lock2, menu.Lock3, menu.Lock4 };
                for (int n = 1; n <= 4; n++)
                {
                    int level = chapter * 4 + n;
                    // A lock is on exactly when the level is above 1 and above the progress; for
                    // example, progress 5 in chapter B (chapter 1) opens level 5 (n 1) and locks
                    // level 6 (n 2).
                    Assert.True(locks[n - 1].activeSelf == (level > 1 && progress < level), $"progress {progress}, level {level}");
                }
                menu.BackChapter();
            }
        }
    }

    // job 3
    [Fact]
    public void BonusChaptersStayLockedUnlessPaid()
    {
        // Times are saved for all sixteen levels, which makes the menu's total 16 × 10 = 160.
        for (int n = 1; n <= 16; n++)
        {
            PlayerPrefs.SetFloat("curentTime" + n, 10);
        }
        gameMenu menu = MainMenu();
        Run(6);
        Assert.Equal(160, menu.totalTime);
        menu.PlayGame();
        menu.ChapterPuzzle();
        Assert.True(menu.mChapterPuzzle.activeSelf && menu.LockBonus.activeSelf);
        menu.BackChapter();

        // the purchase check: only this test's own line sets payd
        menu.payd = true;
        // The arcade chapter is opened here and the puzzle chapter above, and both share the
        // LockBonus panel, which is hidden only once payd is set.
        menu.ChapterArcade();
        Assert.True(menu.mChapterArcade.activeSelf && !menu.LockBonus.activeSelf);
    }

    // job 4
    [Fact]
    public void SoundSettingIsSavedAndResetClearsProgress()
    {
        gameMenu menu = MainMenu();
        Run(6);
        // No audioStatus has been saved at this point, and the menu starts muted.
        Assert.True(menu.muted);
        Assert.False(menu.musicClip.isPlaying);
        // Toggling the sound starts the music and saves audioStatus as 1.
        menu.ChaneSound();
        Run(frame);
        Assert.True(menu.musicClip.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("audioStatus"));

        // Engine.Reset keeps PlayerPrefs, so the new menu reads the saved status and starts
        // unmuted.
        Engine.Reset();
        menu = MainMenu();
        Run(frame);
        Assert.False(menu.muted);

        PlayerPrefs.SetInt("curentProgres", 9);
        PlayerPrefs.SetFloat("curentTime16", 30);
        PlayerPrefs.SetFloat("curentTimeTotal", 300);
        // The reset writes progress 1, zero level and total times, and scene 1, whatever values
        // were saved before.
        menu.ResetGame();
        Assert.Equal(1, PlayerPrefs.GetInt("curentProgres"));
        Assert.Equal(0, PlayerPrefs.GetFloat("curentTime16"));
        Assert.Equal(0, PlayerPrefs.GetFloat("curentTimeTotal"));
        Assert.Equal(1, PlayerPrefs.GetInt("scene"));
    }

    // job 5
    [Fact]
    public void PauseMenuStopsTimeAndLeaves()
    {
        Level level = Level1();
        Run(1);
        Assert.False(level.menu.gMenu.activeSelf);
        level.menu.Pause();
        // Game time must not move at all while paused, so the value is taken right after Pause.
        float time = Time.time;
        Run(1);
        Assert.Equal(time, Time.time);
        Assert.True(level.menu.gMenu.activeSelf && gameMenu.pause);
        Assert.Equal(0, AudioListener.volume);
        level.menu.Resume();
        Run(1);
        Assert.True(Time.time > time);
        Assert.False(level.menu.gMenu.activeSelf || gameMenu.pause);
        Assert.Equal(1, AudioListener.volume);

        // Exit only asks the application to quit; the test then leaves for the "main" scene
        // through the pause menu.
        level.menu.Exit();
        Assert.True(Application.quitRequested);
        level.menu.MainMenu();
        Run(frame);
        Assert.Equal("main", SceneManager.loadedScene);
    }

    // job 6
    [Fact]
    public void LevelPlaysIntroStoryAndEnd()
    {
        Level level = Level1();
        zDestroy1 story = Make<zDestroy1>("story");
        story.gameObject.AddComponent<Collider>();
        story.obj1 = Make("storyPanel");
        story.storyText = Make<Text>("storyText");
        // The story panel should close two seconds after contact; 1 s plus 1.5 s of running passes
        // that.
        story.timp = 2;
        story.propozitie = "The tomb is sealed.";
        Run(1);
        // The intro shows the level label and half-faded black one second in, and it has gone by
        // six seconds.
        Assert.Equal("LEVEL  2", level.loader.levelUI.text);
        Assert.InRange(level.loader.black.color.a, 0.4f, 0.6f);
        Assert.True(level.loader.intro.activeSelf);
        Run(5);
        Assert.False(level.loader.intro.activeSelf);

        Contact("OnTriggerEnter", story.gameObject, level.player.gameObject);
        // W is held during the story, and the player must still be at the origin, so movement is
        // blocked while the panel is shown.
        Input.Press("W");
        Run(1);
        Assert.True(story.obj1.activeSelf && level.loader.moV.activeSelf && !level.loader.controls.activeSelf);
        Assert.Equal("The tomb is sealed.", story.storyText.text);
        AssertNear(Vector3.zero, level.player.transform.position);
        Input.Release("W");
        Run(1.5f);
        Assert.False(story.obj1.activeSelf || story.GetComponent<Collider>().enabled);
        Assert.True(level.loader.controls.activeSelf);

        Contact("OnTriggerEnter", level.loader.gameObject, level.player.gameObject);
        // Reaching the end stops the timer and, from a fresh start, saves progress 2.
        Assert.True(levelToLoad.stopTimer);
        Assert.Equal(2, PlayerPrefs.GetInt("curentProgres"));
        // The end screen appears between 1.5 s and 2.5 s after the trigger.
        Run(1.5f);
        Assert.False(level.loader.end.activeSelf);
        Run(1);
        Assert.True(level.loader.end.activeSelf);
        level.loader.Load();
        // After Load, scene "2" is absent at 2.5 s and loaded by 3.5 s, the same delay as from the
        // menu.
        Run(2.5f);
        Assert.Null(SceneManager.loadedScene);
        Run(1);
        Assert.Equal("2", SceneManager.loadedScene);
    }

    // job 6: a death shows the dead screen and loads the level again; the end never lowers the progress
    [Fact]
    public void DeathReloadsTheLevelAndProgressIsNeverLowered()
    {
        PlayerPrefs.SetInt("curentProgres", 5);
        Level level = Level1();
        GameObject mummy = Make("mummy");
        mummy.tag = "Enemy";
        mummy.AddComponent<Collider>();
        Run(1);
        Contact("OnTriggerEnter", level.loader.gameObject, level.player.gameObject);
        // Saved progress 5 is higher than what finishing this level would write, and it stays at
        // 5.
        Assert.Equal(5, PlayerPrefs.GetInt("curentProgres"));

        Contact("OnTriggerEnter", level.player.gameObject, mummy);
        Assert.True(playerControl.dead && level.player.sange.activeSelf);
        // The dead image shows by 3 s and level "1" is loaded again by 4.5 s after the hit.
        Run(3);
        Assert.True(level.loader.deadImg.activeSelf);
        Assert.Null(SceneManager.loadedScene);
        Run(1.5f);
        Assert.Equal("1", SceneManager.loadedScene);
    }

    // job 7
    [Fact]
    public void PlayerWalksTakesTheKeyAndDies()
    {
        Level level = Level1();
        Transform player = level.player.transform;
        Run(0.5f);
        Input.Press("W");
        // The position is read after W is already held, so the next second measures steady
        // movement: 5 units toward negative z.
        Run(0.1f);
        float z = player.position.z;
        Run(1);
        Assert.InRange(player.position.z - z, -5.01f, -4.99f);
        Input.Release("W");
        Run(0.1f);
        Vector3 stopped = player.position;
        // Half a second after release the player must not have drifted.
        Run(0.5f);
        AssertNear(stopped, player.position);

        // the on-screen button turns the player from the target's rotation
        GameObject.Find("target").transform.rotation = Quaternion.Euler(0, 90, 0);
        // With the target turned 90° about y, the on-screen button leaves the player facing
        // negative x while its x position grows.
        level.player.Down();
        Run(0.1f);
        level.player.NoDown();
        AssertNear(new Vector3(-1, 0, 0), player.forward);
        Assert.True(player.position.x > stopped.x);

        Input.Press("F");
        // The F press flag is true 0.2 s after the press and false again by 0.7 s.
        Run(0.2f);
        Assert.True(playerControl.playerPresed);
        Run(0.5f);
        Assert.False(playerControl.playerPresed);

        Contact("OnTriggerEnter", level.player.gameObject, level.key);
        Assert.True(playerControl.keyTaken && level.player.audioKey.isPlaying);
        // Taking the key disables its collider and hides the key mesh.
        Assert.False(level.key.GetComponent<Collider>().enabled || level.player.keyMesh.activeSelf);

        GameObject trap = Make("trap");
        trap.tag = "capcana";
        Contact("OnCollisionEnter", level.player.gameObject, trap);
        Assert.True(playerControl.dead && level.player.sange.activeSelf);
        // A trap collision kills the player and zeroes the movement direction.
        Assert.Equal(Vector3.zero, playerControl.directie);
    }

    // job 7: water slows the player to 2; god mode survives an enemy
    [Fact]
    public void WaterSlowsAndGodModeSurvives()
    {
        Level level = Level1();
        GameObject water = Make("water");
        water.tag = "water";
        GameObject mummy = Make("mummy");
        mummy.tag = "Enemy";
        Run(0.5f);
        // Staying in contact with water cuts the speed measured as at 247 from 5 to 2 units per
        // second.
        Contact("OnCollisionStay", level.player.gameObject, water);
        level.player.Up();
        Run(0.1f);
        float z = level.player.transform.position.z;
        Run(1);
        Assert.InRange(level.player.transform.position.z - z, -2.01f, -1.99f);

        // With godMode set the same enemy collision leaves the player alive; once it is cleared,
        // the hit kills and makes the body kinematic.
        level.player.godMode = true;
        Contact("OnCollisionEnter", level.player.gameObject, mummy);
        Assert.False(playerControl.dead);
        level.player.godMode = false;
        Contact("OnCollisionEnter", level.player.gameObject, mummy);
        Assert.True(playerControl.dead && level.player.GetComponent<Rigidbody>().isKinematic);
    }

    // job 8
    [Fact]
    public void CameraRigFollowsAndTurns()
    {
        Level level = Level1();
        Transform rig = level.rig.transform;
        level.player.transform.position = new Vector3(3, 0, 0);
        // After one frame the rig sits on the player, and the camera looks at a point 2 units
        // above the rig.
        Run(frame);
        AssertNear(new Vector3(3, 0, 0), rig.position);
        Transform cam = GameObject.Find("Camera").transform;
        Vector3 toTarget = rig.position + new Vector3(0, 2, 0) - cam.position;
        // toTarget is divided by its own length so it can be compared with the unit forward
        // vector.
        AssertNear(toTarget * (1 / System.MathF.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z)), cam.forward);

        Input.Press("E");
        Run(0.5f);
        // Half a second of E turns the rig 50°, that is 100° per second.
        AssertNear(Quaternion.Euler(0, 50, 0) * Vector3.forward, rig.forward);
        Input.Release("E");
        Input.Press("E");
        // A further second of E would reach 150°, but the rig is expected to stop at 90°, facing
        // positive x.
        Run(1);
        Input.Release("E");
        AssertNear(new Vector3(1, 0, 0), rig.forward);

        Input.Press("Q");
        // One second of Q would pass 0° by 10°, and the rig is expected to stop facing forward.
        Run(1);
        AssertNear(Vector3.forward, rig.forward);
    }

    // job 9
    [Fact]
    public void CreditsFadeAndReturnToTheMainMenu()
    {
        credits roll = Make<credits>("creditsTrigger");
        roll.gameObject.AddComponent<Collider>();
        GameObject list = Make("credits");
        roll.black = Make<Image>("black");
        roll.muzicaFinal = Make<AudioSource>("finalMusic");
        GameObject player = Make("Player");
        player.AddComponent<Collider>();
        Run(frame);
        // The credits list starts hidden until the trigger is entered.
        Assert.False(list.activeSelf);

        Contact("OnTriggerEnter", roll.gameObject, player);
        Assert.True(list.activeSelf && credits.startCredits && roll.muzicaFinal.isPlaying);
        Run(1);
        // One second in, the black image's alpha is about 0.28 and the volume about 0.95, so the
        // volume drops roughly 0.05 per second.
        Assert.InRange(roll.black.color.a, 0.25f, 0.31f);
        Assert.InRange(AudioListener.volume, 0.94f, 0.96f);
        // The "main" scene is absent 24.5 s after the trigger and loaded by 25.5 s, with the
        // static flag cleared again.
        Run(23.5f);
        Assert.Null(SceneManager.loadedScene);
        Run(1);
        Assert.Equal("main", SceneManager.loadedScene);
        Assert.False(credits.startCredits);
    }

    // job 10
    [Fact]
    public void TimerRunsAndKeepsTheLevelRecord()
    {
        Level level = Level1();
        Run(3);
        Assert.False(level.clock.timertextOBJ.activeSelf);
        // The timer text is hidden at 3 s; at 67.5 s it reads 01:02, that is 62 whole seconds, so
        // counting starts 4.5 to 5.5 s in.
        Run(64.5f);
        Assert.True(level.clock.timertextOBJ.activeSelf);
        Assert.Equal("01:02", level.clock.timertext.text);

        Contact("OnTriggerEnter", level.loader.gameObject, level.player.gameObject);
        Run(3);
        Assert.False(level.clock.timertextOBJ.activeSelf);
        Assert.True(level.clock.recordtextOBJ.activeSelf && level.clock.finaltextOBJ.activeSelf);
        // After the end the running timer is hidden and the final time is shown and saved as the
        // level 1 record.
        Assert.Equal("Level Final:01:02", level.clock.finaltext.text);
        Assert.Equal(level.clock.finalTime, PlayerPrefs.GetFloat("curentTime1"));

        level.menu.MainMenu();
        Run(frame);
        MainMenu();
        Run(6);
        // The menu writes the best time without zero padding, so 01:02 becomes "1:2".
        Assert.Equal("1:2", GameObject.Find("bestTime1").GetComponent<Text>().text);
        Assert.True(GameObject.Find("totalText").activeSelf);
    }

    // job 10: a record is kept only when it is the first or better; the total only once all 16 are set
    [Fact]
    public void RecordsAndTotal()
    {
        // A saved 3 s beats a run of about ten seconds and is kept; a saved 1000 s is replaced by
        // the new final time.
        foreach (float saved in new[] { 3f, 1000f })
        {
            Engine.Reset();
            PlayerPrefs.SetFloat("curentTime1", saved);
            Level level = Level1();
            level.loader.level1 = false;
            Run(10);
            Contact("OnTriggerEnter", level.loader.gameObject, level.player.gameObject);
            Run(1);
            Assert.Equal(saved == 3 ? 3 : level.clock.finalTime, PlayerPrefs.GetFloat("curentTime1"));
        }

        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // Levels 2 to 16 get 20 s each, and level 1 is left unset.
        for (int n = 2; n <= 16; n++)
        {
            PlayerPrefs.SetFloat("curentTime" + n, 20);
        }
        MainMenu();
        Run(3);
        // With level 1 missing, no total is saved.
        Assert.Equal(0, PlayerPrefs.GetFloat("curentTimeTotal"));
        PlayerPrefs.SetFloat("curentTime1", 10);
        Run(3);
        // Once level 1 is set the running menu computes 15 × 20 + 10 = 310 s, shown as 05:10.
        Assert.Equal(310, PlayerPrefs.GetFloat("curentTimeTotal"));
        Assert.Equal("Total Time:05:10", GameObject.Find("totalText").GetComponent<Text>().text);
    }
}
