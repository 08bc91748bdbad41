// Stand-in for the Unity engine: cameras, audio, assets, particles and UI text hold their settings
// only; nothing is rendered or heard. AudioSource keeps what it played so a run can see it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
    }

    public class HideInInspector : System.Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
