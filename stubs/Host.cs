// Stand-in for Unity's player loop, Time, Input, Screen, Application and Debug. Host is not
// Unity's: it is the little that the program playing the engine's part calls (a frame, a tap).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float next;
            internal float rate;
        }

        internal static bool loading;
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static Dictionary<Object, float> later = new Dictionary<Object, float>();

        /// <summary>A tap at screen x, read by the next frame.</summary>
        public static void Tap(float x)
        {
            Input.mousePosition = new Vector3(x, 0, 0);
            Input.down = true;
        }

        /// <summary>
        /// One frame of dt real seconds: Start where it has not run, Update, then coroutines,
        /// InvokeRepeating and delayed Destroy.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.realtimeSinceStartup += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Begin();
            foreach (MonoBehaviour behaviour in Behaviours())
                behaviour.Call("Update");
            foreach (Coroutine routine in routines.ToArray())
            {
                if (!routine.done && routine.frame < Time.frameCount && Time.time >= routine.resume)
                    Step(routine);
            }
            routines.RemoveAll(routine => routine.done);
            foreach (Invocation invocation in invokes.ToArray())
            {
                while (invokes.Contains(invocation) && Time.time >= invocation.next)
                {
                    invocation.next += invocation.rate;
                    invocation.owner.Call(invocation.method);
                }
            }
            foreach (KeyValuePair<Object, float> pending in later.ToArray())
            {
                if (Time.time >= pending.Value)
                {
                    later.Remove(pending.Key);
                    pending.Key.Remove();
                }
            }
            Input.down = false;
        }

        /// <summary>
        /// Drops the scene, has build make the new one, then runs every Awake and OnEnable, then
        /// every Start.
        /// </summary>
        internal static void Load(Action build)
        {
            // Drops the old objects without calling OnDisable or OnDestroy, both of which Unity
            // runs when a scene unloads.
            GameObject.all.Clear();
            routines.Clear();
            invokes.Clear();
            later.Clear();
            loading = true;
            build();
            loading = false;
            foreach (MonoBehaviour behaviour in Behaviours())
                Wake(behaviour);
            Begin();
        }

        internal static void Step(Coroutine routine)
        {
            routine.frame = Time.frameCount;
            if (!routine.routine.MoveNext())
                routine.done = true;
            else
                routine.resume = routine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            behaviour.Call("OnEnable");
        }

        internal static void Enable(GameObject go, bool enabled)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (enabled)
                    Wake(behaviour);
                else
                    behaviour.Call("OnDisable");
            }
            foreach (GameObject child in go.children.ToArray())
            {
                if (child.activeSelf)
                    Enable(child, enabled);
            }
        }

        static void Begin()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>();
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float realtimeSinceStartup;
        public static int frameCount;
    }

    public static class Input
    {
        internal static bool down;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            // The button argument is ignored, so any number reports the last tap, where Unity
            // tells the mouse buttons apart.
            return down;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed width, where Unity reports the actual screen or window width.
        /// </summary>
        public static int width = 1080;
    }

    public static class Application
    {
        /// <summary>Set by the host: the folder where the save goes.</summary>
        public static string persistentDataPath = ".";
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>No renderer: nothing is drawn.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }
    }
}
