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

    float Heading()
    {
        return Mathf.Atan2(fighter.transform.forward.x, fighter.transform.forward.z) * Mathf.Rad2Deg;
    }

    [Fact]
    public void StickWalksRunsBacksAndTurnsOnlyPastItsThresholds()
    {
        MakeFighter();
        Assert.Equal(0.1f, Push(0, 0.5f).z, 4);
        Assert.Equal(0.2f, Push(0, 3).z, 4);
        Assert.Equal(-0.1f, Push(0, -0.5f).z, 4);
        Assert.Equal(0f, Push(0, 0.1f).z, 4);
        Push(-0.5f, 0);
        Assert.Equal(0f, Heading(), 3);
        Push(-1, 0);
        Assert.Equal(-2f, Heading(), 3);
        Push(1, 0);
        Push(1, 0);
        Assert.Equal(2f, Heading(), 3);

        Touch(1, 200, 200, TouchPhase.Ended);
        Assert.Equal(Vector3.zero, Push(0, 1));
    }
}
