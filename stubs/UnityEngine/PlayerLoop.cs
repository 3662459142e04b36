// Stand-in for the Unity engine's player loop: the host's part, which the start and the tests drive frame by frame.
// Awake (once) and OnEnable run when a behaviour's object becomes active in the hierarchy, OnDisable when it stops
// being; Start before the first Update; coroutines and tweens are stepped with each frame's time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float frameTime = 0.05f;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeAt;
            public int frame;
        }

        // What the screen would show.
        internal static void Show(string line) { Console.WriteLine(line); }

        // Destroys the loaded scene, as loading another one does.
        public static void Reset()
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
                foreach (var component in o.components) component.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            keysDown.Clear();
            DG.Tweening.Tween.KillAll();
            quit = false;
        }

        // The key is down for the next frame.
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        // The app goes to the background (true) or comes back (false).
        public static void Pause(bool paused)
        {
            foreach (var o in objects.ToArray())
                foreach (var behaviour in o.GetComponents<MonoBehaviour>())
                    if (behaviour.enabledNow) behaviour.Call("OnApplicationPause", paused);
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - frameTime / 2 && !quit; t += frameTime) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = frameTime;
            Time.time += frameTime;
            var behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (var behaviour in behaviours)
            {
                if (!behaviour.enabledNow || behaviour.started) continue;
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours)
                if (behaviour.enabledNow && behaviour.started) behaviour.Call("Update");
            foreach (var routine in routines.ToArray())
                if (routines.Contains(routine) && frameCount > routine.frame && Time.time >= routine.wakeAt) Step(routine);
            DG.Tweening.Tween.StepAll(frameTime);
            keysDown.Clear();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            var wait = routine.body.Current as WaitForSeconds;
            routine.wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
            routine.frame = frameCount;
        }

        internal static void Refresh(GameObject o)
        {
            bool active = o.activeInHierarchy;
            foreach (var behaviour in o.GetComponents<MonoBehaviour>())
            {
                if (behaviour.enabledNow == active) continue;
                behaviour.enabledNow = active;
                if (active)
                {
                    if (!behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        behaviour.Call("Awake");
                    }
                    behaviour.Call("OnEnable");
                }
                else
                {
                    routines.RemoveAll(r => r.owner == behaviour);
                    behaviour.Call("OnDisable");
                }
            }
            foreach (var child in o.transform.children.ToArray()) Refresh(child.gameObject);
        }
    }
}
