using UnityEngine;
using Xunit;
using static Scenes;

public class PuzzleTests : World
{
    // how many copies of a prefab stand in the scene
    static int Copies(string name)
    {
        int count = 0;
        for (GameObject copy = GameObject.Find(name + "(Clone)"); copy; copy = GameObject.Find(name + "(Clone)"))
        {
            copy.name = "counted";
            count++;
        }
        return count;
    }

    // job 11: the plate sinks and opens its door while something stays on it; both return when it leaves
    [Fact]
    public void PlateOpensItsDoorWhileHeld()
    {
        zInteractFire plate = Make<zInteractFire>("plate");
        plate.door = Make("door");
        plate.button = Make("button");
        plate.directie = new Vector3(0, 2, 0);
        plate.speed = 1;
        GameObject box = Thing("box", "box");
        Run(frame);

        Contact("OnTriggerStay", plate.gameObject, box);
        Run(1);
        AssertNear(new Vector3(0, 1, 0), plate.door.transform.position);
        Run(2);
        AssertNear(new Vector3(0, 2, 0), plate.door.transform.position);
        AssertNear(new Vector3(0, -0.2f, 0), plate.button.transform.position);

        Contact("OnTriggerExit", plate.gameObject, box);
        Run(2.5f);
        AssertNear(Vector3.zero, plate.door.transform.position);
        AssertNear(Vector3.zero, plate.button.transform.position);
    }

    // job 11: the other plates and buttons
    [Fact]
    public void OtherPlatesSpikesAndRotatingButton()
    {
        zInteractPlatforms platforms = Make<zInteractPlatforms>("platformsPlate");
        platforms.door = Make("platformsDoor");
        platforms.button = Make("platformsButton");
        platforms.objSound = Make<AudioSource>("platformsSound");
        platforms.directie = new Vector3(0, 1, 0);
        platforms.speed = 1;
        zTepiLvl11 spikes = Make<zTepiLvl11>("spikesPlate");
        spikes.door = Make("spikes");
        spikes.button = Make("spikesButton");
        spikes.objSound = Make<AudioSource>("spikesSound");
        spikes.directie = new Vector3(0, 1, 0);
        spikes.speed = 2;
        zInteractTepiDez drop = Make<zInteractTepiDez>("dropPlate");
        drop.door = Make("dropDoor");
        drop.objSound = Make<AudioSource>("dropSound");
        drop.directie = new Vector3(0, 1, 0);
        drop.speed = 5;
        zButtonRotate turner = Make<zButtonRotate>("turnButton");
        turner.obj = Make("turned");
        turner.objSound = Make<AudioSource>("turnSound");
        turner.rotatiile = Vector3.up;
        turner.speed = 0.5f;
        GameObject stone = Thing("stone", "stone");
        GameObject player = Thing("player", "player");
        Run(frame);

        Contact("OnTriggerStay", platforms.gameObject, stone);
        Assert.False(zInteractPlatforms.coly);
        Contact("OnTriggerEnter", platforms.gameObject, player);
        Contact("OnTriggerStay", platforms.gameObject, player);
        Contact("OnTriggerEnter", spikes.gameObject, player);
        Contact("OnTriggerEnter", drop.gameObject, player);
        Contact("OnTriggerStay", turner.gameObject, player);
        Assert.True(zInteractPlatforms.coly);
        Run(0.3f);
        Assert.True(platforms.objSound.isPlaying && turner.objSound.isPlaying);
        AssertNear(new Vector3(0, 1, 0), drop.door.transform.position);
        Run(0.5f);
        Assert.True(drop.transform.position.y < -0.99f);
        AssertNear(Vector3.zero, drop.door.transform.position);
        AssertNear(Vector3.zero, spikes.door.transform.position);
        Run(1);
        Assert.False(platforms.objSound.isPlaying);
        AssertNear(new Vector3(0, 1, 0), platforms.door.transform.position);
        Assert.InRange(spikes.door.transform.position.y, 0.5f, 0.7f);
        AssertNear(new Vector3(1, 0, 0), turner.obj.transform.forward);

        Contact("OnTriggerExit", platforms.gameObject, player);
        Contact("OnTriggerExit", turner.gameObject, player);
        Assert.False(zInteractPlatforms.coly || turner.objSound.isPlaying);
        Run(1.5f);
        AssertNear(Vector3.zero, platforms.door.transform.position);
        AssertNear(new Vector3(1, 0, 0), turner.obj.transform.forward);
    }

    // job 12
    [Fact]
    public void GearButtonOpensTheRightOrLeftDoor()
    {
        zButtonPinioane gears = Make<zButtonPinioane>("gearButton");
        gears.pinionM = Make("gearM");
        gears.pinionS = Make("gearS");
        gears.pinionD = Make("gearD");
        gears.button = Make("gearButtonTop");
        gears.doorS = Make("doorLeft");
        gears.doorD = Make("doorRight");
        gears.objSound = Make<AudioSource>("gearSound");
        gears.directie = new Vector3(0, 3, 0);
        gears.speed = 1;
        zInteractPlatforms plate = Make<zInteractPlatforms>("plate");
        plate.door = Make("plateDoor");
        plate.button = Make("plateButton");
        plate.objSound = Make<AudioSource>("plateSound");
        GameObject box = Thing("box", "box");
        Run(frame);

        Contact("OnTriggerStay", gears.gameObject, box);
        Run(1);
        Assert.Equal(50, gears.i);
        Assert.True(gears.objSound.isPlaying);
        AssertNear(new Vector3(0, 1, 0), gears.doorD.transform.position);
        Time.timeScale = 0;
        Run(0.5f);
        Assert.Equal(50, gears.i);
        Time.timeScale = 1;

        Contact("OnTriggerStay", plate.gameObject, box);
        Run(1);
        Assert.InRange(gears.doorD.transform.position.y, 1, 1.03f);
        Assert.True(gears.doorS.transform.position.y > 0.9f);

        Contact("OnTriggerExit", gears.gameObject, box);
        Run(3);
        Assert.True(gears.i < 100);
        AssertNear(Vector3.zero, gears.doorS.transform.position);
    }

    static zInteractManeta Lever(string name, bool position, bool onOff)
    {
        zInteractManeta lever = Make<zInteractManeta>(name);
        lever.gameObject.AddComponent<AudioSource>();
        lever.door = Make(name + "Door");
        lever.trapSound = lever.door.AddComponent<AudioSource>();
        lever.position = position;
        lever.OnOff = onOff;
        lever.directie = new Vector3(0, 3, 0);
        lever.speed = 2;
        lever.yRot = true;
        lever.speedRotate = 1;
        lever.plusMinus = 1;
        return lever;
    }

    static void PressF()
    {
        Input.Press("F");
        Run(frame);
        Input.Release("F");
    }

    // job 13, through level 1's own lever; the check: F away from the lever does nothing
    [Fact]
    public void LeverOpensItsDoorOnF()
    {
        Level level = Level1();
        Run(0.5f);
        PressF();
        Run(2);
        AssertNear(Vector3.zero, level.lever.door.transform.position);

        Contact("OnTriggerStay", level.lever.gameObject, level.player.gameObject);
        PressF();
        Run(1);
        Assert.True(level.lever.door.transform.position.y > 1.9f && level.lever.trapSound.isPlaying);
        Run(2);
        AssertNear(new Vector3(0, 3, 0), level.lever.door.transform.position);
        AssertNear(Quaternion.Euler(0, 0, 30) * Vector3.up, level.lever.transform.rotation * Vector3.up);
    }

    // job 13: an OnOff lever toggles back, a one-way lever stays; the three-block lever moves A, B, C
    [Fact]
    public void OnOffLeverTogglesAndBlockLeverMovesThree()
    {
        Level level = Level1();
        zInteractManeta oneWay = Lever("oneWay", true, false);
        zInteractManeta onOff = Lever("onOff", false, true);
        zInteractManetaFocuri blocks = Make<zInteractManetaFocuri>("blockLever");
        blocks.gameObject.AddComponent<AudioSource>();
        blocks.gameObject.AddComponent<Collider>();
        blocks.objA = Make("blockA");
        blocks.objB = Make("blockB");
        blocks.objC = Make("blockC");
        blocks.directie = new Vector3(0, 2, 0);
        blocks.speed = 1;
        Run(0.5f);
        foreach (MonoBehaviour lever in new MonoBehaviour[] { oneWay, onOff })
        {
            Contact("OnTriggerStay", lever.gameObject, level.player.gameObject);
        }
        Contact("OnTriggerEnter", blocks.gameObject, level.player.gameObject);

        PressF();
        Run(2.5f);
        AssertNear(new Vector3(0, 3, 0), oneWay.door.transform.position);
        AssertNear(new Vector3(1, 0, 0), onOff.door.transform.forward);
        foreach (GameObject block in new[] { blocks.objA, blocks.objB, blocks.objC })
        {
            AssertNear(new Vector3(0, 2, 0), block.transform.position);
        }

        PressF();
        Run(2.5f);
        AssertNear(new Vector3(0, 3, 0), oneWay.door.transform.position);
        AssertNear(Vector3.forward, onOff.door.transform.forward);
        foreach (GameObject block in new[] { blocks.objA, blocks.objB, blocks.objC })
        {
            AssertNear(Vector3.zero, block.transform.position);
        }
    }

    // job 14; the check: without the key the door stays locked
    [Fact]
    public void KeyDoorOpensOnlyWithTheKey()
    {
        Level level = Level1();
        AudioSource sound = level.keyDoor.GetComponent<AudioSource>();
        Run(0.5f);
        Contact("OnCollisionEnter", level.player.gameObject, level.keyDoor.gameObject);
        Assert.True(sound.isPlaying && sound.clip == level.keyDoor.loked);
        Run(2);
        Assert.True(level.keyDoor.GetComponent<Collider>().enabled);
        AssertNear(new Vector3(0, 0, -10), level.keyDoor.door.transform.position);

        Contact("OnTriggerEnter", level.player.gameObject, level.key);
        Contact("OnCollisionEnter", level.player.gameObject, level.keyDoor.gameObject);
        Assert.True(sound.isPlaying && sound.clip == level.keyDoor.unloked);
        Assert.False(level.keyDoor.GetComponent<Collider>().enabled);
        Run(0.9f);
        AssertNear(new Vector3(0, 0, -10), level.keyDoor.door.transform.position);
        Run(2.5f);
        AssertNear(new Vector3(0, 4, -10), level.keyDoor.door.transform.position);
        Assert.False(sound.isPlaying);
    }

    // job 15
    [Fact]
    public void PlatformsCarryPlayersBoxesAndEnemies()
    {
        GameObject platform = Thing("platform", "platforma");
        platform.AddComponent<zPlatforma>();
        zPlatformaCollision landing = Make<zPlatformaCollision>("landing");
        zPinionColl gear = Make<zPinionColl>("gear");
        GameObject box = Thing("box", "box");
        GameObject stone = Thing("stone", "stone");
        Run(frame);

        foreach (GameObject rider in new[] { box, stone })
        {
            Contact("OnTriggerStay", platform, rider);
        }
        platform.transform.position = new Vector3(0, 1, 0);
        AssertNear(new Vector3(0, 1, 0), box.transform.position);
        AssertNear(Vector3.zero, stone.transform.position);
        Contact("OnTriggerExit", platform, box);
        platform.transform.position = new Vector3(0, 2, 0);
        AssertNear(new Vector3(0, 1, 0), box.transform.position);
        Assert.Null(box.transform.parent);

        Contact("OnCollisionEnter", landing.gameObject, stone);
        Assert.False(landing.colision);
        Contact("OnCollisionEnter", landing.gameObject, platform);
        Assert.True(landing.colision);
        Contact("OnCollisionExit", landing.gameObject, platform);
        Assert.False(landing.colision);
        Contact("OnTriggerEnter", gear.gameObject, stone);
        Assert.True(gear.coly);
        Contact("OnTriggerExit", gear.gameObject, stone);
        Assert.False(gear.coly);
    }

    // job 16
    [Fact]
    public void AxeSwingsAndCrusherMovesAndWaits()
    {
        zAxe axe = Make<zAxe>("axe");
        axe.axeSound = Make<AudioSource>("axeSound");
        axe.speed = 60;
        zEnemyBloks crusher = Make<zEnemyBloks>("crusher");
        AudioSource crusherSound = crusher.gameObject.AddComponent<AudioSource>();
        crusher.directie = new Vector3(0, 2, 0);
        crusher.speed = 2;
        crusher.time = 1;

        Run(1);
        Assert.InRange((axe.transform.rotation * Vector3.up).x, -0.1f, 0.1f);
        Assert.True(axe.axeSound.isPlaying);
        AssertNear(new Vector3(0, 2, 0), crusher.transform.position);
        Assert.True(crusherSound.isPlaying);
        // a short clip ends while the crusher waits: it is not started again
        crusherSound.Stop();
        Run(0.5f);
        Assert.False(crusherSound.isPlaying);
        Run(0.5f);
        Assert.InRange((axe.transform.rotation * Vector3.up).x, 0.8f, 0.87f);
        Run(1);
        Assert.InRange((axe.transform.rotation * Vector3.up).x, -0.1f, 0.1f);

        Run(0.5f);
        AssertNear(Vector3.zero, crusher.transform.position);
        Assert.True(crusherSound.isPlaying);
        crusherSound.Stop();
        Run(0.25f);
        Assert.False(crusherSound.isPlaying);
        Run(0.75f);
        Assert.InRange(crusher.transform.position.y, 0.9f, 1.1f);
    }

    // job 17
    [Fact]
    public void MirrorFiresFireballsThatBurstAndSevenFiresSinkThePlatform()
    {
        GameObject ball = Thing("fireball");
        ball.AddComponent<Rigidbody>();
        zFocExplode prefab = ball.AddComponent<zFocExplode>();
        prefab.focParticle = Make("particle", ball.transform);
        prefab.impact = ball.AddComponent<AudioSource>();
        prefab.speed = 0.1f;
        ball.SetActive(false);
        zOglinda mirror = Make<zOglinda>("mirror");
        mirror.foc = ball;
        mirror.focStart = Make("muzzle").transform;
        mirror.focStart.rotation = Quaternion.Euler(0, 90, 0);
        mirror.nonstop = true;
        Run(1.5f);
        zFocExplode shot = GameObject.Find("fireball(Clone)").GetComponent<zFocExplode>();
        Assert.InRange(shot.transform.position.x, 2, 3);
        Run(1);
        Assert.Equal(2, Copies("fireball"));

        Contact("OnCollisionEnter", shot.gameObject, Thing("otherMirror", "oglinda"));
        Assert.True(shot.GetComponent<Collider>().enabled);
        Contact("OnCollisionEnter", shot.gameObject, Thing("wall"));
        Assert.True(shot.impact.isPlaying && shot.GetComponent<Rigidbody>().isKinematic && !shot.GetComponent<Collider>().enabled);
        Run(0.3f);
        Assert.True(shot.focParticle.transform.localScale.x > 1.5f);
        Run(0.3f);
        Assert.False(shot.gameObject);

        zFocExplode pushed = Thing("pushedFireball").AddComponent<zFocExplode>();
        Rigidbody body = pushed.gameObject.AddComponent<Rigidbody>();
        pushed.withPhisic = true;
        pushed.force = 10;
        Run(1);
        Assert.InRange(body.velocity.z, 4.8f, 5.4f);
        Run(0.5f);
        Assert.InRange(body.velocity.z, 4.8f, 5.4f);

        zTriggerFire trap = Make<zTriggerFire>("fireTrap");
        trap.platf = Make("sinkingPlatform");
        trap.trapSound = Make<AudioSource>("trapSound");
        trap.directie = new Vector3(0, -2, 0);
        trap.speed = 1;
        GameObject[] fires = new GameObject[7];
        for (int n = 0; n < 7; n++)
        {
            fires[n] = Make("fire" + n);
            fires[n].transform.position = new Vector3(n, n < 6 ? 0 : -1, 0);
            typeof(zTriggerFire).GetField("fire" + (n + 1)).SetValue(trap, fires[n]);
        }
        Run(1);
        AssertNear(Vector3.zero, trap.platf.transform.position);
        fires[6].transform.position = new Vector3(6, 0, 0);
        Run(1);
        Assert.True(trap.platf.transform.position.y < -0.9f && trap.trapSound.isPlaying);
        Run(1.5f);
        AssertNear(new Vector3(0, -2, 0), trap.platf.transform.position);
        Assert.False(trap.trapSound.isPlaying);
    }

    // job 18
    [Fact]
    public void BossMummyShootsUntilItsBackIsHit()
    {
        GameObject player = Thing("Player", "player");
        player.transform.position = new Vector3(100, 0, 0);
        GameObject fire = Make("bossFire");
        fire.SetActive(false);
        zEndMummy boss = Make<zEndMummy>("boss");
        boss.transform.position = new Vector3(90, 0, 0);
        boss.player = player.transform;
        boss.focStart = Make("mouth", boss.transform).transform;
        boss.foc = fire;
        boss.anim = boss.gameObject.AddComponent<Animator>();
        boss.audioAttack = Make<AudioSource>("attackSound");
        boss.audioDeath = Make<AudioSource>("bossDeathSound");
        boss.idleRoar = Make<AudioSource>("roar");
        zSpate back = Thing("back").AddComponent<zSpate>();
        Run(2);
        Assert.Equal(0, Copies("bossFire"));

        player.transform.position = new Vector3(80, 0, 0);
        Run(1.5f);
        AssertNear(new Vector3(-1, 0, 0), boss.transform.forward);
        Assert.Equal(1, Copies("bossFire"));

        Contact("OnTriggerEnter", back.gameObject, Thing("stone", "stone"));
        Assert.False(zSpate.mummyDead);
        Contact("OnTriggerEnter", back.gameObject, Thing("trap", "capcana"));
        Assert.False(back.GetComponent<Collider>().enabled);
        Run(2);
        Assert.True(boss.gameObject.activeSelf && !boss.activat && boss.audioDeath.isPlaying && boss.anim.triggers.Contains("isDead"));
        Run(3);
        Assert.Equal(0, Copies("bossFire"));
        Assert.False(boss.gameObject.activeSelf);
    }

    // job 19; the check: another tag is ignored
    [Fact]
    public void MummiesPatrolChaseDieAndRespawnOnce()
    {
        GameObject player = Thing("Player", "player");
        player.transform.position = new Vector3(0, 0, 10);
        GameObject stone = Thing("stone", "stone");
        GameObject trap = Thing("trap", "capcana");
        zMummy mummy = Thing("mummy").AddComponent<zMummy>();
        mummy.gameObject.AddComponent<Rigidbody>();
        mummy.player = player;
        mummy.speed = 2;
        mummy.speedAttack = 4;
        mummy.directie = new Vector3(4, 0, 0);
        mummy.time = 1;
        mummy.anim = mummy.gameObject.AddComponent<Animator>();
        mummy.gameObject.AddComponent<zMummyDedResp>().mummye = mummy.gameObject;
        mummy.audioAttack = Make<AudioSource>("attack");
        mummy.audioDeath = Make<AudioSource>("death");
        mummy.audioMers = Make<AudioSource>("steps");
        zTriggerAttack zone = Thing("attackZone").AddComponent<zTriggerAttack>();
        zMummySenzor walker = Thing("walker").AddComponent<zMummySenzor>();
        walker.anim = walker.gameObject.AddComponent<Animator>();
        walker.audioMers = Make<AudioSource>("walkerSteps");
        walker.audioDeath = Make<AudioSource>("walkerDeath");
        walker.speed = 2;
        walker.canDie = true;
        GameObject respawner = Thing("respawner");
        respawner.AddComponent<zMummyDedResp>().mummye = respawner;
        respawner.transform.position = new Vector3(5, 0, 0);
        Run(1);
        Assert.InRange(mummy.transform.position.x, 1.9f, 2.1f);
        Assert.InRange(walker.transform.position.x, -2, -1.9f);

        Contact("OnTriggerEnter", zone.gameObject, stone);
        Assert.False(zTriggerAttack.attack);
        Contact("OnTriggerEnter", zone.gameObject, player);
        Run(1);
        Assert.InRange(mummy.transform.position.z, 3.5f, 4);
        Contact("OnTriggerExit", zone.gameObject, player);

        Contact("OnCollisionEnter", walker.gameObject, Thing("gate", "gate"));
        Vector3 atGate = walker.transform.position;
        Run(1);
        AssertNear(atGate, walker.transform.position);
        AssertNear(new Vector3(1, 0, 0), walker.transform.forward);
        Run(1.5f);
        Assert.True(walker.transform.position.x > atGate.x + 0.5f);

        respawner.transform.position = new Vector3(8, 0, 0);
        foreach (GameObject other in new[] { stone, trap })
        {
            Contact("OnTriggerEnter", mummy.gameObject, other);
            Contact("OnTriggerEnter", walker.gameObject, other);
            Contact("OnTriggerEnter", respawner, other);
        }
        Run(0.3f);
        Assert.True(walker.dead && walker.audioDeath.isPlaying && walker.anim.triggers.Contains("isDead"));
        Assert.False(mummy.dead);
        Contact("OnTriggerEnter", respawner, trap);
        Run(0.2f);
        Assert.True(mummy.dead && mummy.audioDeath.isPlaying && mummy.anim.triggers.Contains("isDead"));
        Assert.False(GameObject.Find("mummy(Clone)").GetComponent<Animator>().triggers.Contains("isDead"));
        AssertNear(new Vector3(5, 0, 0), GameObject.Find("respawner(Clone)").transform.position);
        Run(2);
        Assert.False(mummy.GetComponent<Collider>().enabled);
        Assert.False(respawner);
        Assert.Equal(1, Copies("respawner"));
    }

    // job 20
    [Fact]
    public void TapShowsWaterWhichScrollsAndStopsBodies()
    {
        zRobinet tap = Thing("tap").AddComponent<zRobinet>();
        tap.apa = Make("tapWater");
        zWaterFalling fall = Make<zWaterFalling>("waterfall");
        fall.apa = new Material();
        zIsKinetic log = Thing("log").AddComponent<zIsKinetic>();
        Rigidbody body = log.gameObject.AddComponent<Rigidbody>();
        Run(0.2f);
        Assert.False(tap.apa.activeSelf);
        Assert.Equal(10f / 150, fall.apa.GetTextureOffset("_MainTex").y, 5);

        Contact("OnTriggerEnter", tap.gameObject, Thing("player", "player"));
        Assert.True(tap.apa.activeSelf);
        Contact("OnCollisionEnter", log.gameObject, Thing("stone", "stone"));
        Run(frame);
        Assert.False(body.isKinematic);
        Contact("OnCollisionEnter", log.gameObject, Thing("water", "water"));
        Run(frame);
        Assert.True(body.isKinematic);
    }

    // job 21
    [Fact]
    public void PropsTurnSoundAndVanish()
    {
        zItemRotate world = Make<zItemRotate>("worldTurner");
        zRotationLocal local = Make<zRotationLocal>("localTurner");
        foreach (MonoBehaviour turner in new MonoBehaviour[] { world, local })
        {
            turner.transform.rotation = Quaternion.Euler(90, 0, 0);
        }
        world.rotatiile = local.rotatiile = Vector3.up;
        world.speed = local.speed = 0.9f;
        TEST orbit = Make<TEST>("orbit");
        orbit.transform.position = new Vector3(1, 0, 0);
        zBoxSound box = Thing("box", "box").AddComponent<zBoxSound>();
        box.objSound = Make<AudioSource>("boxSound");
        zDestroy hider = Thing("hider").AddComponent<zDestroy>();
        hider.obj = Make("wall");
        Run(1);
        AssertNear(new Vector3(0, -1, 0), world.transform.forward);
        AssertNear(new Vector3(1, 0, 0), local.transform.forward);
        Assert.False(box.objSound.isPlaying);

        Rigidbody pushed = box.gameObject.AddComponent<Rigidbody>();
        pushed.velocity = Vector3.forward;
        Run(0.1f);
        Assert.True(box.objSound.isPlaying);
        pushed.velocity = Vector3.zero;
        Run(0.1f);
        Assert.False(box.objSound.isPlaying);
        Contact("OnTriggerEnter", box.gameObject, Thing("deadGround", "deadGround"));
        Run(3.3f);
        Assert.False(box.gameObject);
        AssertNear(new Vector3(0, 0, -1), orbit.transform.position);

        Contact("OnCollisionEnter", hider.gameObject, Thing("stone", "stone"));
        Assert.False(hider.obj.activeSelf);
    }

    // job 22
    [Fact]
    public void TriggerEffectsAnswerThePlayer()
    {
        PlayerPrefs.SetInt("scene", 1);
        Level level = Level1();
        GameObject player = level.player.gameObject;
        GameObject stone = Thing("stone", "stone");
        zBlackTrigger black = Thing("blackTrigger").AddComponent<zBlackTrigger>();
        black.blackFadeMaterial = new Material();
        zTriggerSound sound = Thing("soundTrigger").AddComponent<zTriggerSound>();
        zTriggerSound finalSound = Thing("finalSoundTrigger").AddComponent<zTriggerSound>();
        finalSound.final = true;
        zTriggerTutorial tutorial = Thing("tutorialTrigger").AddComponent<zTriggerTutorial>();
        tutorial.tutorial = Make("tutorialPanel");
        zSceneOnceFinal once = Thing("onceTrigger").AddComponent<zSceneOnceFinal>();
        once.scena = Make("finalScene");
        foreach (zTriggerSound trigger in new[] { sound, finalSound })
        {
            trigger.gameObject.AddComponent<AudioSource>();
        }
        Run(0.5f);
        Assert.False(tutorial.tutorial.activeSelf);
        Assert.True(once.scena.activeSelf);

        foreach (MonoBehaviour trigger in new MonoBehaviour[] { black, sound, finalSound })
        {
            Contact("OnTriggerEnter", trigger.gameObject, stone);
            Assert.False(trigger.GetComponent<AudioSource>()?.isPlaying ?? black.fade);
            Contact("OnTriggerEnter", trigger.gameObject, player);
            Contact("OnTriggerExit", trigger.gameObject, player);
        }
        Assert.False(sound.GetComponent<AudioSource>().isPlaying || sound.GetComponent<Collider>().enabled);
        Assert.True(finalSound.GetComponent<AudioSource>().isPlaying);
        Run(0.5f);
        Assert.InRange(black.blackFadeMaterial.color.a, 0.45f, 0.55f);

        Contact("OnTriggerStay", tutorial.gameObject, player);
        Assert.True(tutorial.tutorial.activeSelf);
        level.menu.Pause();
        Run(frame);
        Assert.False(tutorial.tutorial.activeSelf);
        level.menu.Resume();
        Contact("OnTriggerStay", tutorial.gameObject, player);
        Contact("OnTriggerExit", tutorial.gameObject, player);
        Assert.False(tutorial.tutorial.activeSelf || tutorial.GetComponent<Collider>().enabled);

        Contact("OnTriggerEnter", once.gameObject, player);
        Assert.False(once.gameObject.activeSelf);
        zSceneOnceFinal again = Thing("onceTriggerAgain").AddComponent<zSceneOnceFinal>();
        again.scena = Make("finalSceneAgain");
        Run(frame);
        Assert.False(again.scena.activeSelf);
    }
}
