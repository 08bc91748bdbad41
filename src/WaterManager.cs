/*
 * When this object's particles hit a Fire-tagged object, that object's
 * ParticleSettings.DecreaseParticles is called.
 */
using UnityEngine;

public class WaterManager : MonoBehaviour {

    void OnParticleCollision(GameObject other)
    {
		if (other.GetComponent<Collider>().gameObject.tag == "Fire") {
			other.GetComponent<ParticleSettings> ().DecreaseParticles ();
		}
    }
}
