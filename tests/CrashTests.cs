/*
 * Checks that a car's collision matters only when the other collider is tagged city: a tree plays
 * nothing and leaves message 3 hidden, while a house tagged city plays the car's crash clip on the
 * manager's AudioSource and shows message 3.
 */
using UnityEngine;
using Xunit;

public class CrashTests : SceneTest
{
    [Fact]
    public void HittingTheCityCrashesAndOtherObjectsDoNothing()
    {
        MakeManager();
        CollisionOver car = Make<CollisionOver>("car");
        car.crash = new AudioClip();
        Engine.Frame();

        car.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Make<BoxCollider>("tree") });
        Assert.Empty(manager.GetComponent<AudioSource>().played);
        Assert.False(manager.messages[3].activeSelf);

        BoxCollider city = Make<BoxCollider>("house");
        city.tag = "city";
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = city });
        Assert.Equal(car.crash, manager.GetComponent<AudioSource>().played[0]);
        Assert.True(manager.messages[3].activeSelf);
    }
}
