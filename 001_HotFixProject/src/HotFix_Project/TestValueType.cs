/*
 * Three static timing loops over Unity value-type math. Each runs 100000 iterations of an update
 * and a dot product between a Stopwatch's Start and Stop: RunTest uses Vector3, RunTest2 uses
 * Quaternion and RunTest3 uses Vector2. They share no state, so they can be called in any order.
 */
using System.Diagnostics;
using UnityEngine;

namespace HotFix_Project
{
    internal class TestValueType
    {
        public static void RunTest()
        {
            var sw = new Stopwatch();
            var pos = new Vector3(1, 2, 3);
            sw.Start();
            float dot = 0;
            for (int i = 0; i < 100000; i++)
            {
                pos += Vector3.one;
                // A dot product with Vector3.zero is always 0, so dot stays 0 and the line only
                // adds the cost of the call.
                dot += Vector3.Dot(pos, Vector3.zero);
            }
            sw.Stop();
        }

        public static void RunTest2()
        {
            var sw = new Stopwatch();
            var rot = new Quaternion(1, 2, 3, 4);
            var identity = Quaternion.identity;
            var euler = new Vector3(2, 3, 4);
            sw.Start();
            // Quaternion.Euler runs after Start, so its single call is counted in the timing,
            // although it sits outside the loop.
            var step = Quaternion.Euler(euler);
            float dot = 0;
            for (int i = 0; i < 100000; i++)
            {
                rot *= step;
                dot += Quaternion.Dot(rot, identity);
            }
            sw.Stop();
        }

        public static void RunTest3()
        {
            var sw = new Stopwatch();
            var pos = new Vector2(1, 2);
            sw.Start();
            float dot = 0;
            for (int i = 0; i < 100000; i++)
            {
                pos += Vector2.one;
                dot += Vector2.Dot(pos, Vector2.zero);
            }
            sw.Stop();
        }
    }
}
