/*
 * Checks that a water particle hit on a fire-tagged object lowers its emission rate by one per
 * hit: from a rate of 2, the first hit leaves 1 with the object still active, and the second hit
 * switches the object off.
 */
using UnityEngine;
using Xunit;

public class FireTests : SceneTest
{
    [Fact]
    public void WaterHittingAFireLowersItUntilItGoesOut()
    {
        WaterManager water = Make<WaterManager>("water");
        ParticleSettings fire = Make<ParticleSettings>("fire");
        fire.tag = "Fire";
        fire.gameObject.AddComponent<BoxCollider>();
        fire.gameObject.AddComponent<ParticleSystem>().emissionRate = 2;
        Engine.Frame();

        water.gameObject.SendMessage("OnParticleCollision", fire.gameObject);
        Assert.Equal(1, fire.GetComponent<ParticleSystem>().emissionRate);
        Assert.True(fire.gameObject.activeSelf);

        water.gameObject.SendMessage("OnParticleCollision", fire.gameObject);
        Assert.False(fire.gameObject.activeSelf);
    }
}
