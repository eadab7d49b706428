using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Small helpers shared by the launcher and the game: number/time text, files, touch tests.
/// </summary>
public static class GLobal
{
    public static void DeleteDir(string dir)
    {
        if (Directory.Exists(dir))
        {
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// Reads a text file shipped in StreamingAssets (a jar URL on Android is read through WWW).
    /// A missing file gives null when ignoreMissing, otherwise throws.
    /// </summary>
    public static string LoadFileTextFromStreamingAssets(string fileName, bool ignoreMissing)
    {
        string path = Application.streamingAssetsPath + "/" + fileName;
        if (path.Contains("://"))
        {
            using (WWW www = new WWW(path))
            {
                while (!www.isDone)
                {
                }
                if (!string.IsNullOrEmpty(www.error))
                {
                    if (ignoreMissing) return null;
                    throw new FileNotFoundException(www.error, path);
                }
                return Encoding.UTF8.GetString(www.bytes);
            }
        }
        if (!File.Exists(path))
        {
            if (ignoreMissing) return null;
            throw new FileNotFoundException("file not found", path);
        }
        return File.ReadAllText(path);
    }

    // 1234567 → "1,234,567"
    public static string NumFormat(long num)
    {
        return num.ToString("N0", CultureInfo.InvariantCulture);
    }

    // 1234 → "1.2K", 5600000 → "5.6M"
    public static string NumFormat_2(long num)
    {
        return Abbreviate(num, 1000);
    }

    // resources: exact below 100,000, then K/M/B
    public static string NumFormatRes(long num)
    {
        return Abbreviate(num, 100000);
    }

    // byte sizes, 1024-based: 1536 → "1.50K" (the caller appends "B")
    public static string NumFormat_3(long bytes)
    {
        string[] units = { "K", "M", "G" };
        if (bytes < 1024) return bytes.ToString(CultureInfo.InvariantCulture);
        double v = bytes;
        int i = -1;
        while (v >= 1024 && i < units.Length - 1)
        {
            v /= 1024;
            i++;
        }
        return v.ToString("0.00", CultureInfo.InvariantCulture) + units[i];
    }

    private static string Abbreviate(long num, long from)
    {
        long abs = Math.Abs(num);
        if (abs < from) return NumFormat(num);
        if (abs >= 1000000000L) return (num / 1e9).ToString("0.#", CultureInfo.InvariantCulture) + "B";
        if (abs >= 1000000L) return (num / 1e6).ToString("0.#", CultureInfo.InvariantCulture) + "M";
        return (num / 1e3).ToString("0.#", CultureInfo.InvariantCulture) + "K";
    }

    /// <summary>
    /// Seconds as "hh:mm:ss" (negative counts as 0). shortFormat drops the hours while they are 0;
    /// withDay writes a day or more as "1d 02:03:04".
    /// </summary>
    public static string TimeFormat(double seconds, bool shortFormat = false, bool withDay = false)
    {
        long total = seconds > 0 ? (long)seconds : 0;
        long days = withDay ? total / 86400 : 0;
        long h = (total - days * 86400) / 3600;
        long m = total % 3600 / 60;
        long s = total % 60;
        string text = shortFormat && h == 0 && days == 0
            ? string.Format("{0:00}:{1:00}", m, s)
            : string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
        return days > 0 ? days + "d " + text : text;
    }

    /// <summary>
    /// "a|b|c,d|e|f" → [[a,b,c],[d,e,f]]
    /// </summary>
    public static string[][] ParseWithMarks(string text, char outer = ',', char inner = '|')
    {
        if (string.IsNullOrEmpty(text)) return new string[0][];
        string[] parts = text.Split(new[] { outer }, StringSplitOptions.RemoveEmptyEntries);
        string[][] result = new string[parts.Length][];
        for (int i = 0; i < parts.Length; i++)
        {
            result[i] = parts[i].Split(inner);
        }
        return result;
    }

    /// <summary>
    /// Ship ids are 6 digits; items, resources and currencies have fewer.
    /// </summary>
    public static bool IsShip(int id)
    {
        return id >= 100000 && id < 1000000;
    }

    // castle id 1xxxyyy → (x, y)
    public static Vector2 GetCoordByCastleId(int castleId)
    {
        float[] pos = WorldPositionCul.PlanetId_to_WorldPos(castleId);
        return new Vector2(pos[0], pos[1]);
    }

    public static bool IsTouchOnUI()
    {
        return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
    }

    public static bool IsTouchOnUI2_avoidWorldUI()
    {
        return IsTouchOnUI();
    }
}
