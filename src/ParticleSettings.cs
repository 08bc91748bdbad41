using UnityEngine;

/// <summary>
/// On a fire: each hit of water lowers its emission rate by DecreaseStep, and at zero the fire is out.
/// </summary>
public class ParticleSettings : MonoBehaviour
{
    public float DecreaseStep = 1;

    public void DecreaseParticles()
    {
        ParticleSystem fire = GetComponent<ParticleSystem>();
        fire.emissionRate = Mathf.Max(0, fire.emissionRate - DecreaseStep);
        if (fire.emissionRate == 0)
            gameObject.SetActive(false);
    }
}
