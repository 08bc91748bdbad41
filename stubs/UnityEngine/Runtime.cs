// Stand-in for the Unity engine: time, screen, input, saved prefs, levels, resources, the console,
// and the player loop (Engine), which the host (the example, the tests) steps frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, fixedDeltaTime = 0.02f;
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void Save()
        {
        }
    }

    // There are no scenes here: loading a level records which one was asked for.
    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }

    // There are no assets here: a load gives a blank placeholder of that name, outside the scene.
    public static class Resources
    {
        public static Object Load(string path)
        {
            GameObject asset = new GameObject(path);
            GameObject.scene.Remove(asset);
            return asset;
        }
    }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    // What the host set for the coming frame; cleared after it.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static List<KeyCode> keysDown = new List<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The player loop. Not part of Unity: the host calls Frame where the engine would run a frame.
    public static class Engine
    {
        internal static List<(Object obj, float at)> destroyAt = new List<(Object, float)>();
        internal static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        // One frame: Start once before a script's first update, then FixedUpdate, Update, the
        // coroutines and LateUpdate of every enabled script on an active object; then due Destroys.
        // Each frame is one fixed step long.
        public static void Frame()
        {
            Time.deltaTime = Time.fixedDeltaTime;
            Time.time += Time.deltaTime;
            MonoBehaviour[] scripts = GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => Runs(s) && !s.started))
            {
                script.started = true;
                script.Send("Start", null);
            }
            Call(scripts, "FixedUpdate");
            Call(scripts, "Update");
            foreach (var entry in routines.ToArray())
            {
                routines.Remove(entry);
                if (Time.time >= entry.at)
                    Resume(entry.owner, entry.routine);
                else
                    routines.Add(entry);
            }
            Call(scripts, "LateUpdate");
            foreach (var due in destroyAt.Where(d => d.at <= Time.time).ToArray())
            {
                destroyAt.Remove(due);
                Remove(due.obj);
            }
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            Input.axes.Clear();
        }

        // Runs frames for the given game time.
        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end - 0.001f;)
                Frame();
        }

        // Empties the scene and resets time, input, prefs and levels, for a new test.
        public static void Reset()
        {
            GameObject.scene.Clear();
            destroyAt.Clear();
            routines.Clear();
            Time.time = Time.deltaTime = 0;
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            Input.axes.Clear();
            PlayerPrefs.ints.Clear();
            Application.loadedLevel = 0;
            Application.loadedLevelName = null;
            Screen.width = 800;
            Screen.height = 480;
        }

        static bool Runs(MonoBehaviour script)
        {
            return script && script.enabled && script.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour[] scripts, string message)
        {
            foreach (MonoBehaviour script in scripts.Where(s => s.started))
            {
                if (Runs(script))
                    script.Send(message, null);
            }
        }

        // Runs a coroutine to its next yield, unless its script is gone or its object inactive.
        // Deactivating the object drops its coroutines (GameObject.SetActive).
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner || !owner.gameObject.activeInHierarchy || !routine.MoveNext())
                return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            routines.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                GameObject.scene.Remove(gameObject);
                if (gameObject.transform.parent)
                    gameObject.transform.parent.children.Remove(gameObject.transform);
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
                foreach (Transform child in gameObject.transform.children.ToArray())
                    Remove(child.gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }
}
