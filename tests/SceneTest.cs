/*
 * Base class for scene tests. Its constructor resets Engine so every test begins on an empty
 * scene, and its static helpers build the objects tests need: plain or hidden GameObjects, a game
 * manager, tagged pads, a vehicle that can hand over to a parked truck, single-touch input and a
 * heading reading.
 */
using UnityEngine;
using Xunit;

// The stand-in keeps the scene in statics, so tests run one at a time, each on an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest
{
    /// <summary>
    /// Set only by MakeManager, so it stays null in tests that do not call it.
    /// </summary>
    protected GameController manager;

    public SceneTest()
    {
        Engine.Reset();
    }

    protected static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent;
        // Checking GetComponent first means asking for Transform, which every GameObject already
        // carries, returns that one instead of adding a second.
        return obj.GetComponent<T>() ?? obj.AddComponent<T>();
    }

    protected static GameObject Hidden(string name)
    {
        GameObject obj = new GameObject(name);
        // Objects start inactive so the code under test has to switch them on, which the
        // assertions can then observe.
        obj.SetActive(false);
        return obj;
    }

    // The "_GameManager" with its AudioSource and four hidden message panels.
    protected void MakeManager()
    {
        manager = Make<GameController>("_GameManager");
        manager.gameObject.AddComponent<AudioSource>();
        manager.messages = new GameObject[4];
        for (int i = 0; i < 4; i++)
            manager.messages[i] = Hidden("message" + i);
    }

    // A tagged box with a snap point as its first child.
    protected static BoxCollider Pad(string tag, Vector3 position)
    {
        BoxCollider pad = Make<BoxCollider>(tag);
        pad.tag = tag;
        pad.transform.position = position;
        // The snap point sits 1 unit above the pad's centre in the pad's local space.
        Make<Transform>("snap", pad.transform).localPosition = new Vector3(0, 1, 0);
        return pad;
    }

    // A vehicle that hands over to a parked next vehicle, with the cameras that then follow it.
    protected static NextVehicle MakeHandOver(GameObject vehicle)
    {
        vehicle.AddComponent<Rigidbody>();
        vehicle.AddComponent<AudioSource>();
        vehicle.AddComponent<CarController>().wheels = new Transform[0];
        NextVehicle next = vehicle.AddComponent<NextVehicle>();
        next.current_insideCam = Make<Camera>("inside camera");
        next.next_insideCam = Make<Camera>("next inside camera");
        // Only the current inside camera starts enabled, so a switch to the next one can be seen.
        next.next_insideCam.enabled = false;
        next.shift_script = Make<ShiftControl>("cameras");
        next.shift_script.main = Make<SmoothFollow>("main camera");
        next.shift_script.reverse = Make<SmoothFollow>("reverse camera");
        next.shift_script.free = Make<SmoothFollowOld>("free camera");
        CarController truck = Make<CarController>("truck");
        // The truck begins parked: controller off, kinematic body and a disabled wheel collider.
        truck.enabled = false;
        truck.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        truck.wheels = new[] { Make<WheelCollider>("truck wheel", truck.transform).transform };
        truck.wheels[0].GetComponent<WheelCollider>().enabled = false;
        next.next_vehicle = new[] { truck.gameObject };
        // The targets are children of the truck, so they move with it.
        next.next_target = Make<Transform>("target", truck.transform);
        next.next_reverse = Make<Transform>("reverse target", truck.transform);
        next.next_parking = Hidden("next parking");
        next.disable_object = new GameObject("hud");
        return next;
    }

    protected static void Touch(int finger, float x, float y, TouchPhase phase)
    {
        // Replaces the whole touch list with this one touch, then runs a frame so the scripts read
        // it.
        Input.touches = new[] { new UnityEngine.Touch { fingerId = finger, position = new Vector2(x, y), phase = phase } };
        Engine.Frame();
    }

    protected static float Heading(Transform t)
    {
        // Yaw in degrees from the forward vector: facing +Z gives 0, +X gives 90 and -Z gives 180.
        return Mathf.Atan2(t.forward.x, t.forward.z) * Mathf.Rad2Deg;
    }
}
