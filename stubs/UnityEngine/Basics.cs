// Stand-in for the Unity engine, not the engine: the small value types and helpers that the
// scripts in src/ call.
using System;

namespace UnityEngine {
    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Random {
        // The integer form excludes the maximum.
        public static int Range(int minInclusive, int maxExclusive) {
            return System.Random.Shared.Next(minInclusive, maxExclusive);
        }
    }
}
