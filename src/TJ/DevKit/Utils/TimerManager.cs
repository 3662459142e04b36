/*
 * Runs named timers on the SDK object, adding each frame's deltaTime to every timer. Adding a
 * timer under a name that is in use replaces it and restarts its count, and Destroy removes a
 * timer by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TJ.DevKit.Utils
{
    /// <summary>
    /// Named timers, ticked every frame by this component on the SDK object. A timer may destroy itself, or add
    /// another, from its own callback.
    /// </summary>
    public class TimerManager : KBI<TimerManager>
    {
        private class Timer
        {
            public float interval, elapsed;
            public bool repeat;
            public Action<object> callback;
        }

        private readonly Dictionary<string, Timer> timers = new Dictionary<string, Timer>();

        public static void AddDelayTimer(string name, float seconds, Action<object> callback)
        {
            instance.timers[name] = new Timer { interval = seconds, callback = callback };
        }

        public static void AddTimerRepeat(string name, float seconds, Action<object> callback)
        {
            instance.timers[name] = new Timer { interval = seconds, repeat = true, callback = callback };
        }

        public static void Destroy(string name)
        {
            instance.timers.Remove(name);
        }

        void Update()
        {
            foreach (var pair in new List<KeyValuePair<string, Timer>>(timers))
            {
                Timer timer;
                // This skips entries that an earlier callback in the same frame removed or
                // replaced.
                if (!timers.TryGetValue(pair.Key, out timer) || timer != pair.Value) continue;
                timer.elapsed += Time.deltaTime;
                if (timer.elapsed < timer.interval) continue;
                // The overshoot is carried over, so with interval 1 and elapsed 1.3, 0.3 remains;
                // a timer fires at most once per frame even when several intervals have passed.
                timer.elapsed -= timer.interval;
                // A one-shot timer is removed before its callback runs, so the callback can add a
                // new timer under the same name without losing it.
                if (!timer.repeat) timers.Remove(pair.Key);
                timer.callback(null);
            }
        }
    }
}
