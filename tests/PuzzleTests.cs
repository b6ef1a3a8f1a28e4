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
        crusher.gameObject.AddComponent<AudioSource>();
        crusher.directie = new Vector3(0, 2, 0);
        crusher.speed = 2;
        crusher.time = 1;

        Run(1);
        Assert.InRange((axe.transform.rotation * Vector3.up).x, -0.1f, 0.1f);
        Assert.True(axe.axeSound.isPlaying);
        AssertNear(new Vector3(0, 2, 0), crusher.transform.position);
        Assert.True(crusher.GetComponent<AudioSource>().isPlaying);
        Run(1);
        Assert.InRange((axe.transform.rotation * Vector3.up).x, 0.8f, 0.87f);
        Run(1);
        Assert.InRange((axe.transform.rotation * Vector3.up).x, -0.1f, 0.1f);

        Run(0.5f);
        AssertNear(Vector3.zero, crusher.transform.position);
        Run(1);
        Assert.InRange(crusher.transform.position.y, 0.9f, 1.1f);
    }
}
