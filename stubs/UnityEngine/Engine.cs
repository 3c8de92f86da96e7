// Stand-in of the Unity host's frame loop, not Unity itself: plays one frame at a time and unloads the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Scheduled { public float due, rate; public Action run; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Scheduled> schedule = new List<Scheduled>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// Plays one frame: time moves on, each live script gets Start once and then Update, then
        /// the due Invoke calls and waiting coroutines run.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var waiting = schedule.ToArray();
            var live = Behaviours().Where(b => b.enabled && b.gameObject.activeSelf).ToList();
            foreach (var b in live)
                if (started.Add(b)) Send(b, "Start");
            foreach (var b in live)
                if (b.enabled && b.gameObject.activeSelf) Send(b, "Update");
            foreach (var s in waiting.Where(s => s.due <= Time.time))
            {
                if (s.rate > 0) s.due += s.rate;
                else schedule.Remove(s);
                s.run();
            }
        }

        /// <summary>
        /// Unloads the scene: each script gets OnDisable and OnDestroy, then objects, scheduled
        /// calls, time and PlayerPrefs are emptied.
        /// </summary>
        public static void Unload()
        {
            foreach (var b in Behaviours().ToList())
            {
                if (b.enabled && b.gameObject.activeSelf) Send(b, "OnDisable");
                Send(b, "OnDestroy");
            }
            objects.Clear();
            schedule.Clear();
            started.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.prefs.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>();

        internal static void Schedule(float delay, float rate, Action run) =>
            schedule.Add(new Scheduled { due = Time.time + delay, rate = rate, run = run });

        /// <summary>Runs a coroutine up to its next yield and schedules the rest.</summary>
        internal static void Resume(System.Collections.IEnumerator routine)
        {
            if (routine.MoveNext())
                Schedule(routine.Current is WaitForSeconds wait ? wait.seconds : 0, 0, () => Resume(routine));
        }

        /// <summary>Calls a script's method by name, private ones too, as Unity does.</summary>
        internal static void Send(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
    }
}
