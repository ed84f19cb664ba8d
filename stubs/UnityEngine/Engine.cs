// Stand-in for the Unity player loop, Time, Input and Application. Engine is the host side (not a
// Unity API): Reset empties the scene, RunFrames runs frames of a fixed step so runs repeat.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 30;
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static int frame;

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Random.source = new System.Random(0);
            Input.Touch(0, 0);
            Input.up = false;
            AndroidJavaObject.Calls.Clear();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = Live().ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                MethodInfo start = b.GetType().GetMethod("Start", Members, Type.EmptyTypes);
                if (start != null) Guard(() => { if (start.Invoke(b, null) is IEnumerator e) b.StartCoroutine(e); });
            }
            // A Start may have turned objects off, so each Update checks again.
            foreach (MonoBehaviour b in live.Where(IsLive))
            {
                MethodInfo update = b.GetType().GetMethod("Update", Members, Type.EmptyTypes);
                if (update != null) Guard(() => update.Invoke(b, null));
            }
            foreach (Coroutine c in routines.ToList())
            {
                if (!c.owner.gameObject.activeInHierarchy) routines.Remove(c);
                else if (c.wakeFrame <= frame && c.wakeTime <= Time.time) { routines.Remove(c); Run(c); }
            }
            foreach (GameObject g in doomed) Remove(g.transform);
            doomed.Clear();
            Input.up = false;
        }

        static IEnumerable<MonoBehaviour> Live() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(IsLive);

        static bool IsLive(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static void Remove(Transform t)
        {
            t.parent?.children.Remove(t);
            foreach (Transform child in t.children.ToList()) Remove(child);
            t.gameObject.inScene = false;
            objects.Remove(t.gameObject);
        }

        /// <summary>
        /// Steps the routine to its next yield: WaitForSeconds waits scaled time, anything else
        /// (null, WWW, AsyncOperation, all done at once here) waits one frame.
        /// </summary>
        internal static Coroutine Run(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) return c;
            c.wakeFrame = frame + 1;
            c.wakeTime = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            routines.Add(c);
            return c;
        }

        /// <summary>An exception ends only this call and is printed as the engine's console would.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        public static float deltaTime => Engine.Step * timeScale;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone => true;
    }

    /// <summary>The pointer, set by the host: Touch moves it, Release lifts it for one frame.</summary>
    public static class Input
    {
        internal static bool up;
        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static void Touch(float x, float y) => mousePosition = new Vector3(x, y, 0);
        public static void Release() => up = true;
    }

    public enum RuntimePlatform { OSXEditor, LinuxPlayer }

    public enum UserAuthorization { WebCam }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        // The stand-in system grants at once.
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) => new AsyncOperation();
        public static bool HasUserAuthorization(UserAuthorization mode) => true;
    }
}
