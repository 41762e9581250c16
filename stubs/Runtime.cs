// Stand-in for Unity's runtime services and built-in components: Time, Application, PlayerPrefs (kept in
// memory for the run), Debug, Input (set by host/), scene loading, and components that remember what they
// were told. No physics, rendering or animation is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float time;
        public static int frameCount;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.sceneIndex;
        public static void LoadLevel(string name) => Engine.LoadScene(name);
        /// <summary>There is no browser here, so the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
        public static void Quit() => Engine.quitRequested = true;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum KeyCode { LeftArrow, RightArrow }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Held keys and current touches, set by host/ from its commands.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress;
        public bool allowSceneActivation = true;
        public bool isDone;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    /// <summary>Physics is not simulated: AddForce adds the force to the velocity, as an impulse on a mass of 1.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity = velocity + force;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Animation : Component
    {
        public string lastPlayed;
        public void Play(string animation) => lastPlayed = animation;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string lastPlayed;
        public void Play(string stateName) => lastPlayed = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);

        /// <summary>Progress rises a tenth a frame and holds at 0.9 until allowSceneActivation is set.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { scene = Engine.SceneIndex(sceneName) };
            if (op.scene >= 0) Engine.loads.Add(op);
            return op;
        }
    }
}
