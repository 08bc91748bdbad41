/*
 * Tests the firefighter's joystick walking, falling and trigger reactions, and the touch look
 * area. MakeFighter builds a grounded fighter with a joystick, runs a frame so Start has run, and
 * holds finger 1 down at the stick's centre. Push then drags that finger and returns how far the
 * fighter moved across the Touch call.
 */
using UnityEngine;
using Xunit;

public class FirefighterTests : SceneTest
{
    figherController fighter;

    // The stick's area is 200 wide about (100, 100), so an axis value v is 100 + 100 v on screen.
    void MakeFighter()
    {
        Joystick stick = Make<Joystick>("joystick");
        stick.area = new Rect(0, 0, 200, 200);
        fighter = Make<figherController>("fighter");
        fighter.gameObject.AddComponent<CharacterController>().isGrounded = true;
        fighter.myjoystick = stick;
        fighter.speed = 5;
        fighter.InsideCamera = Make<Transform>("inside camera", fighter.transform);
        Engine.Frame();
        Touch(1, 100, 100, TouchPhase.Began);
    }

    Vector3 Push(float x, float y)
    {
        Vector3 before = fighter.transform.position;
        Touch(1, 100 + 100 * x, 100 + 100 * y, TouchPhase.Moved);
        return fighter.transform.position - before;
    }

    [Fact]
    public void StickWalksRunsBacksAndTurnsOnlyPastItsThresholds()
    {
        MakeFighter();
        // Half a stick forward steps 0.1 and a push past the edge steps 0.2. Half a stick back
        // steps -0.1, and 0.1 forward gives no step at all, which is below the walk threshold.
        Assert.Equal(0.1f, Push(0, 0.5f).z, 4);
        Assert.Equal(0.2f, Push(0, 3).z, 4);
        Assert.Equal(-0.1f, Push(0, -0.5f).z, 4);
        Assert.Equal(0f, Push(0, 0.1f).z, 4);
        // Half a stick sideways does not turn the fighter. Each full push turns 2 degrees, so the
        // heading is -2 after one push left and 2 after two pushes right.
        Push(-0.5f, 0);
        Assert.Equal(0f, Heading(fighter.transform), 3);
        Push(-1, 0);
        Assert.Equal(-2f, Heading(fighter.transform), 3);
        Push(1, 0);
        Push(1, 0);
        Assert.Equal(2f, Heading(fighter.transform), 3);

        // Once the finger is lifted, a further drag moves nothing.
        Touch(1, 200, 200, TouchPhase.Ended);
        Assert.Equal(Vector3.zero, Push(0, 1));
    }

    [Fact]
    public void FirefighterFallsBobsPushesTheFenceAndBreaksTheVent()
    {
        MakeFighter();
        fighter.GetComponent<CharacterController>().isGrounded = false;
        // When not grounded, the step also drops 0.2, and walking moves the inside camera away
        // from its starting place.
        Vector3 step = Push(0, 0.5f);
        Assert.Equal(-0.2f, step.y, 4);
        Assert.Equal(0.1f, step.z, 4);
        Assert.NotEqual(Vector3.zero, fighter.InsideCamera.localPosition);

        BoxCollider fence = Make<BoxCollider>("fence");
        fence.tag = "fence";
        fence.isTrigger = true;
        fence.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        // Walking into the fence turns it from a fixed trigger into a body pushed along +z.
        fighter.gameObject.SendMessage("OnTriggerEnter", fence);
        Assert.False(fence.isTrigger || fence.GetComponent<Rigidbody>().isKinematic);
        Assert.True(fence.GetComponent<Rigidbody>().velocity.z > 0);

        fighter.ventDoor = new GameObject("vent door");
        fighter.smoke = Hidden("smoke");
        fighter.fire = new GameObject("fire");
        fighter.fire.AddComponent<BoxCollider>().enabled = false;
        fighter.pauseBtn = new GameObject("pause");
        BoxCollider vent = Make<BoxCollider>("vent");
        vent.tag = "vent";
        fighter.gameObject.SendMessage("OnTriggerEnter", vent);
        // The vent leaves a spawned broken door, found by its clone name. It also hides the vent
        // and its door, shows the smoke and enables the fire's collider.
        Assert.NotNull(GameObject.Find("brokenDoor(Clone)"));
        Assert.False(fighter.ventDoor.activeSelf || vent.gameObject.activeSelf);
        Assert.True(fighter.smoke.activeSelf && fighter.fire.GetComponent<BoxCollider>().enabled);

        fighter.woodDoor = new GameObject("wood door");
        BoxCollider vent2 = Make<BoxCollider>("vent2");
        vent2.tag = "vent2";
        fighter.gameObject.SendMessage("OnTriggerEnter", vent2);
        GameObject debris = GameObject.Find("woodenDoor(Clone)");
        Assert.False(fighter.woodDoor.activeSelf || vent2.gameObject.activeSelf);
        // The wooden debris is expected gone by 2.1 s and the fence by 3.1 s. The pause button is
        // shown at 3.1 s and hidden again by 6.1 s.
        Engine.Run(2.1f);
        Assert.False(debris);
        Engine.Run(1);
        Assert.False(fence);
        Assert.True(fighter.pauseBtn.activeSelf);
        Engine.Run(3);
        Assert.False(fighter.pauseBtn.activeSelf);
    }

    [Fact]
    public void LookAroundTurnsByTheDragOfATouchBegunInsideTheArea()
    {
        TouchRectangle look = Make<TouchRectangle>("look area");
        look.playerCamera = Make<Camera>("camera");
        Engine.Frame();

        // The drag of finger 1, begun at x 100, is expected not to turn the camera. Finger 2
        // begins at x 200, and its 100 pixels of drag turn the camera 2 degrees.
        Touch(1, 100, 200, TouchPhase.Began);
        Touch(1, 200, 200, TouchPhase.Moved);
        Assert.Equal(0f, Heading(look.playerCamera.transform));
        Touch(2, 200, 200, TouchPhase.Began);
        Touch(2, 300, 200, TouchPhase.Moved);
        Assert.Equal(2f, Heading(look.playerCamera.transform), 3);
        // After finger 2 ends, moving it further leaves the heading at 2.
        Touch(2, 300, 200, TouchPhase.Ended);
        Touch(2, 400, 200, TouchPhase.Moved);
        Assert.Equal(2f, Heading(look.playerCamera.transform), 3);
    }
}
