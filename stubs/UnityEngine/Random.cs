// Stand-in for the Unity engine: random numbers (System.Random underneath; the host may reseed it).
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rng = new System.Random();
        private static readonly object gate = new object();

        public static void InitState(int seed)
        {
            lock (gate) rng = new System.Random(seed);
        }

        // 0..1, both ends included.
        public static float value
        {
            get { lock (gate) return (float)(rng.Next() / (double)(int.MaxValue - 1)); }
        }

        // min..max, both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // min..max-1; min when they are equal; max+1..min when max is below min.
        public static int Range(int min, int max)
        {
            lock (gate)
            {
                if (min < max) return rng.Next(min, max);
                if (min == max) return min;
                return max + 1 + rng.Next(min - max);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = insideUnitSphere;
                    float m = v.sqrMagnitude;
                    if (m > 1e-4f) return v / Mathf.Sqrt(m);
                }
            }
        }
    }
}
