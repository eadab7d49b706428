// Stand-in for Unity's device-facing statics: Screen, SleepTimeout, Input (no device; the host may set the pointer), SystemInfo, Random, GUIUtility.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public sealed class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    // There is no pointer device: the host ("Player") drives the pointer with SetMousePosition /
    // SetMouseButton; a press or release counts as "Down"/"Up" during the frame it was made in.
    public sealed class Input
    {
        static readonly bool[] s_Held = new bool[3];
        static readonly int[] s_DownFrame = { -1, -1, -1 }, s_UpFrame = { -1, -1, -1 };

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => 0;

        public static void SetMousePosition(Vector3 position) => mousePosition = position;

        public static void SetMouseButton(int button, bool pressed)
        {
            if (button < 0 || button >= s_Held.Length || s_Held[button] == pressed) return;
            s_Held[button] = pressed;
            if (pressed) s_DownFrame[button] = Time.frameCount; else s_UpFrame[button] = Time.frameCount;
        }

        static bool Valid(int b) => b >= 0 && b < s_Held.Length;
        public static bool GetMouseButton(int button) => Valid(button) && s_Held[button];
        public static bool GetMouseButtonDown(int button) => Valid(button) && s_DownFrame[button] == Time.frameCount;
        public static bool GetMouseButtonUp(int button) => Valid(button) && s_UpFrame[button] == Time.frameCount;

        // No keyboard or axes.
    }

    public sealed class SystemInfo
    {
        static string s_Id;

        // Stable for one data folder: a SHA-1 of the run's persistent data path.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_Id == null)
                {
                    var hash = SHA1.HashData(Encoding.UTF8.GetBytes("device:" + Application.persistentDataPath));
                    s_Id = Convert.ToHexString(hash).ToLowerInvariant();
                }
                return s_Id;
            }
        }

        public static string deviceModel => "Stand-in PC (" + RuntimeInformation.OSArchitecture + ")";
        public static string operatingSystem => RuntimeInformation.OSDescription + (Environment.Is64BitOperatingSystem ? " 64bit" : "");
        public static string processorType => RuntimeInformation.ProcessArchitecture + " x" + Environment.ProcessorCount;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        // No GPU: like Unity in batch mode.
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Null;
        public static string graphicsDeviceName => "Null Device";
    }

    public sealed class Random
    {
        static readonly object s_Lock = new object();
        static uint x, y, z, w;

        static Random() => InitState(Environment.TickCount);

        // Xorshift128 seeded from one int, as Unity does.
        public static void InitState(int seed)
        {
            lock (s_Lock)
            {
                x = (uint)seed;
                y = x * 1812433253u + 1u;
                z = y * 1812433253u + 1u;
                w = z * 1812433253u + 1u;
            }
        }

        static uint Next()
        {
            lock (s_Lock)
            {
                uint t = x ^ (x << 11);
                x = y; y = z; z = w;
                return w = w ^ (w >> 19) ^ t ^ (t >> 8);
            }
        }

        public static float value => (Next() & 0x7FFFFF) / (float)0x7FFFFF;

        public static float Range(float min, float max) => min + (max - min) * value;

        // max is exclusive; when max < min the range is (max, min].
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            long span = (long)max - min;
            long r = (long)(Next() % (ulong)Math.Abs(span));
            return (int)(span > 0 ? min + r : min - r);
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float a = value * 2f * (float)Math.PI, r = (float)Math.Sqrt(value);
                return new Vector2(r * (float)Math.Cos(a), r * (float)Math.Sin(a));
            }
        }

    }

    public class GUIUtility
    {
        // The clipboard of the run (no system clipboard is touched).
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }
}
