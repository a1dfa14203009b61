// Stand-in for the Unity player's frame loop, the stand-in's own and not a Unity API: frames of a
// fixed step of game time, with no real sleeping.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class FrameLoop {
        public const double Step = 1.0 / 60;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static long frame;

        internal static double time {
            get { return frame * Step; }
        }

        // Begins again from an empty scene at game time 0.
        public static void NewScene() {
            GameObject.scene.Clear();
            coroutines.Clear();
            started.Clear();
            frame = 0;
        }

        // Runs the frames of that much game time, rounded to whole frames: Start once before a
        // behaviour's first Update, then Update, then every coroutine whose wait is over.
        public static void Run(double seconds) {
            for (long last = frame + (long)Math.Round(seconds / Step); frame < last; ) {
                frame++;
                MonoBehaviour[] behaviours = GameObject.scene.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToArray();
                foreach (MonoBehaviour behaviour in behaviours) {
                    if (started.Add(behaviour)) {
                        Call(behaviour, "Start");
                    }
                    Call(behaviour, "Update");
                }
                foreach (Coroutine coroutine in coroutines.ToArray()) {
                    // Skips a routine stopped earlier in this frame.
                    if (coroutine.resumeAt <= time && coroutines.Contains(coroutine)) {
                        coroutine.Step();
                    }
                }
            }
        }

        // Unity finds Start and Update by name, private or not.
        private static void Call(MonoBehaviour behaviour, string method) {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}
