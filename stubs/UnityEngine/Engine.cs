// A plain stand-in for the Unity engine's frame loop, input, coroutines and scene loading: only
// what the scripts in src/ call, and the host's side that the start program needs (lay out a scene
// by name when LoadScene asks, hold keys down, run frames). It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, Space, Return, Escape, S, N }

    public static class Input
    {
        static KeyCode[] held = { };
        static KeyCode[] down = { };

        // True while the key is held.
        public static bool GetKey(KeyCode key) => held.Contains(key);

        // True only in the frame in which the key went down.
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        internal static void Hold(KeyCode[] keys, bool pressedNow)
        {
            down = pressedNow ? keys : keys.Except(held).ToArray();
            held = keys;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(IEnumerator routine, int resumeFrame, MonoBehaviour owner)> routines = new List<(IEnumerator, int, MonoBehaviour)>();
        static string pendingScene;
        static int frame;

        // Set by the host: lays out the scene of that name with `new GameObject` and AddComponent.
        public static Action<string> layOut;

        public static string sceneName { get; private set; }

        // Drops every object of the old scene and lays out the new one now.
        public static void Load(string name)
        {
            objects.Clear();
            routines.Clear();
            pendingScene = null;
            sceneName = name;
            layOut(name);
        }

        internal static void LoadAtNextFrame(string name) => pendingScene = name;

        // Runs that many frames with those keys held, pressed in the first one, then lets them go.
        public static void Run(int frames, params KeyCode[] keys)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame(keys, i == 0);
            }
            Input.Hold(new KeyCode[0], false);
        }

        static void Frame(KeyCode[] keys, bool pressedNow)
        {
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
            frame++;
            Input.Hold(keys, pressedNow);
            Send("Start");
            Send("FixedUpdate");
            Send("Update");
            foreach (var routine in routines.Where(r => r.resumeFrame <= frame).ToArray())
            {
                routines.Remove(routine);
                Step(routine.routine, routine.owner);
            }
        }

        // Calls that message on every enabled behaviour of an active object, Start first, once.
        static void Send(string message)
        {
            foreach (var behaviour in objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (!behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                if (message != "Start")
                {
                    Call(behaviour, message);
                }
            }
        }

        static void Call(MonoBehaviour behaviour, string message) =>
            behaviour.GetType()
                .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal static void StartCoroutine(IEnumerator routine, MonoBehaviour owner) => Step(routine, owner);

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        // Runs the routine to its next yield: null waits a frame, WaitForSeconds that many seconds of frames.
        static void Step(IEnumerator routine, MonoBehaviour owner)
        {
            if (routine.MoveNext())
            {
                int frames = routine.Current is WaitForSeconds wait ? (int)Math.Round(wait.seconds / Time.deltaTime) : 1;
                routines.Add((routine, frame + frames, owner));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the start of the next frame.
        public static void LoadScene(string sceneName) => Engine.LoadAtNextFrame(sceneName);
    }
}
