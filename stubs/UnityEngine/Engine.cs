// Stand-in for the rest of the Unity engine that the game's scripts touch, not Unity rebuilt, and for
// the host's player loop (Engine.frame). No physics, rendering, sound or input: sound and logs print.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    ///  The host's part: one frame of the engine, shared by the example and the tests
    /// </summary>
    public static class Engine
    {
        static float time = 0;
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

        internal static void invoke(MonoBehaviour behaviour, string method, float delay)
        {
            invokes.Add((behaviour, method, time + delay));
        }
        /// <summary>
        ///  Sets Time.deltaTime, calls Start once and then Update on each enabled MonoBehaviour of each
        ///  active object, then runs the Invokes that have come due
        /// </summary>
        public static void frame(float delta_time)
        {
            Time.deltaTime = delta_time;
            time += delta_time;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject game_object in GameObject.scene)
                if (game_object.active)
                    foreach (Component component in game_object.components)
                        if (component is MonoBehaviour) behaviours.Add((MonoBehaviour)component);
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour && behaviour.enabled && started.Add(behaviour)) call(behaviour, "Start");
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour && behaviour.enabled && behaviour.gameObject.active && started.Contains(behaviour)) call(behaviour, "Update");
            foreach (var due in invokes.FindAll(pending => pending.due <= time))
            {
                invokes.Remove(due);
                if (due.behaviour) call(due.behaviour, due.method);
            }
        }
        static void call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (info != null) info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public static class Time
    {
        public static float deltaTime = 0;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("sound " + clip.name + " at " + position);
        }
    }

    /// <summary>
    ///  Kept in memory for the run
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        /// <summary>
        ///  A scene load: the scene is cleared and the level's name recorded
        /// </summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject game_object in GameObject.scene.ToArray()) Object.Destroy(game_object);
            loadedLevelName = name;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value = 0;
    }
}
