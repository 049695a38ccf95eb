// Stand-in for the Unity engine: the player loop, which the host drives. It loads a scene by
// name, steps frames of a fixed 1/60 s, feeds a tap or a key, and keeps the lines that say what a
// player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal const int FramesPerSecond = 60;

        // The host registers each scene's builder under the scene's name.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static readonly List<string> Lines = new List<string>();

        public static bool HasQuit { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static string nextScene;
        internal static int frame;
        private static readonly List<MonoBehaviour> started = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Replaces the scene, and its coroutines end with it.
        public static void Load(string scene)
        {
            objects.Clear();
            unstarted.Clear();
            started.Clear();
            coroutines.Clear();
            doomed.Clear();
            nextScene = null;
            HasQuit = false;
            Say("scene " + scene);
            Scenes[scene]();
        }

        // Start for each new script, Update on each, then the coroutines whose wait is over; at the
        // end, the destroyed objects leave and a scene that was asked for is loaded.
        public static void Frame()
        {
            frame++;
            MonoBehaviour[] fresh = unstarted.ToArray();
            unstarted.Clear();
            started.AddRange(fresh);
            foreach (MonoBehaviour script in fresh)
            {
                if (Call(script, "Start") is IEnumerator routine)
                {
                    StartCoroutine(routine);
                }
            }
            foreach (MonoBehaviour script in started.ToArray())
            {
                Call(script, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.resumeFrame <= frame)
                {
                    Resume(coroutine);
                }
            }
            EndFrame();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * FramesPerSecond) && !HasQuit; i++)
            {
                Frame();
            }
        }

        // One frame with one touch that begins at this pixel.
        public static void Tap(float x, float y)
        {
            Input.tapped = true;
            Input.point = new Vector2(x, y);
            Frame();
        }

        // One frame with this key down.
        public static void Press(KeyCode key)
        {
            Input.held = key;
            Frame();
        }

        internal static void Say(string what) => Lines.Add(Time.time.ToString("0.00") + " " + what);

        // Runs the coroutine at once up to its first yield.
        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        // WaitForSeconds(s) resumes once s seconds have passed; anything else, the next frame.
        private static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            float wait = coroutine.routine.Current is WaitForSeconds seconds ? seconds.seconds : 0f;
            coroutine.resumeFrame = frame + Math.Max(1, (int)Math.Ceiling(wait * FramesPerSecond - 0.001));
        }

        private static object Call(MonoBehaviour script, string message)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        private static void EndFrame()
        {
            HashSet<GameObject> gone = new HashSet<GameObject>();
            foreach (GameObject gameObject in doomed)
            {
                gameObject.transform.parent = null;
                Gather(gameObject.transform, gone);
            }
            doomed.Clear();
            objects.RemoveAll(gone.Contains);
            Input.tapped = false;
            Input.held = null;
            if (nextScene != null)
            {
                Load(nextScene);
            }
        }

        private static void Gather(Transform transform, HashSet<GameObject> gone)
        {
            gone.Add(transform.gameObject);
            foreach (Transform child in transform.children)
            {
                Gather(child, gone);
            }
        }
    }
}
