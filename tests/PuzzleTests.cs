using UnityEngine;
using Xunit;
using static Scenes;

public class PuzzleTests : World
{
    // job 11: the plate sinks and opens its door while something stays on it; both return when it leaves
    [Fact]
    public void PlateOpensItsDoorWhileHeld()
    {
        zInteractFire plate = Make<zInteractFire>("plate");
        plate.door = Make("door");
        plate.button = Make("button");
        plate.directie = new Vector3(0, 2, 0);
        plate.speed = 1;
        GameObject box = Make("box");
        box.AddComponent<Collider>();
        Run(frame);

        plate.gameObject.SendMessage("OnTriggerStay", box.GetComponent<Collider>());
        Run(1);
        AssertNear(new Vector3(0, 1, 0), plate.door.transform.position);
        Run(2);
        AssertNear(new Vector3(0, 2, 0), plate.door.transform.position);
        AssertNear(new Vector3(0, -0.2f, 0), plate.button.transform.position);

        plate.gameObject.SendMessage("OnTriggerExit", box.GetComponent<Collider>());
        Run(2.5f);
        AssertNear(Vector3.zero, plate.door.transform.position);
        AssertNear(Vector3.zero, plate.button.transform.position);
    }
}
