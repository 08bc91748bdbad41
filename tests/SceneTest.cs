using UnityEngine;
using Xunit;

// The stand-in keeps the scene in statics, so tests run one at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest
{
    protected GameController manager;

    public SceneTest()
    {
        Engine.Reset();
    }

    protected static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent;
        return obj.GetComponent<T>() ?? obj.AddComponent<T>();
    }

    // The "_GameManager" with its AudioSource and four hidden message panels.
    protected void MakeManager()
    {
        manager = Make<GameController>("_GameManager");
        manager.gameObject.AddComponent<AudioSource>();
        manager.messages = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            manager.messages[i] = new GameObject("message" + i);
            manager.messages[i].SetActive(false);
        }
    }

    protected static BoxCollider Pad(string tag, Vector3 position)
    {
        BoxCollider pad = Make<BoxCollider>(tag, null);
        pad.tag = tag;
        pad.transform.position = position;
        return pad;
    }

    protected static void Touch(int finger, float x, float y, TouchPhase phase)
    {
        Input.touches = new[] { new UnityEngine.Touch { fingerId = finger, position = new Vector2(x, y), phase = phase } };
        Engine.Frame();
    }
}
