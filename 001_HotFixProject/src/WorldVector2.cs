/*
 * Holds a 2D world grid coordinate and converts it to and from an integer planet id that packs a
 * cell as 1000000 + x * 1000 + y. The static helpers either allocate a new vector or write into
 * one the caller supplies.
 */
using UnityEngine;

public class WorldVector2
{
    public float x;
    public float y;

    /// <summary>
    /// ToFloat returns this same array every time, so an array already handed out changes when
    /// ToFloat is called again on the same vector.
    /// </summary>
    private float[] xy = new float[2];

    public WorldVector2(float _x, float _y)
    {
        this.x = _x;
        this.y = _y;
    }

    public WorldVector2(float[] XY)
    {
        // An array of any other length resets the vector to (0,0), as SetValue does.
        if (XY.Length == 2)
        {
            this.x = XY[0];
            this.y = XY[1];
        }
        else
        {
            this.x = 0;
            this.y = 0;
        }
    }

    public WorldVector2()
    {
        this.y = 0;
        this.x = 0;
    }

    /// <summary>
    /// Reverses ToPlanetID for x and y in 0..999; for example, 1012034 gives y 34 and x 1012 % 1000
    /// = 12.
    /// </summary>
    public WorldVector2(int planetId)
    {
        y = planetId % 1000;
        x = (planetId - y) / 1000 % 1000;
    }

    public void SetValue(float[] XY)
    {
        if (XY.Length == 2)
        {
            this.x = XY[0];
            this.y = XY[1];
        }
        else
        {
            this.x = 0;
            this.y = 0;
        }
    }

    public void SetValue(float newX, float newY)
    {
        this.x = newX;
        this.y = newY;
    }

    public void SetValue(int planetId)
    {
        y = planetId % 1000;
        x = (planetId - y) / 1000 % 1000;
    }

    public float[] ToFloat()
    {
        xy[0] = x;
        xy[1] = y;
        return xy;
    }

    public static WorldVector2 zero
    {
        get { return new WorldVector2(0, 0); }
    }

    public static WorldVector2 one
    {
        get { return new WorldVector2(1, 1); }
    }

    public static WorldVector2 Plus(WorldVector2 p1, WorldVector2 p2)
    {
        return new WorldVector2(p1.x + p2.x, p1.y + p2.y);
    }
    public static WorldVector2 Plus(WorldVector2 p1, WorldVector2 p2, WorldVector2 _result)
    {
        _result.SetValue(p1.x + p2.x, p1.y + p2.y);
        return _result;
    }

    public static WorldVector2 Minus(WorldVector2 p1, WorldVector2 p2, WorldVector2 result)
    {
        result.x = p1.x - p2.x;
        result.y = p1.y - p2.y;
        return result;
    }
    public static void Multiply(float x, float y, float num, WorldVector2 _result)
    {
        _result.SetValue(x * num, y * num);
    }

    public static bool IsSame(float[] p1, float[] p2)
    {
        return p1[0] == p2[0] && p1[1] == p2[1];
    }
    public static bool IsSame(WorldVector2 p1, WorldVector2 p2)
    {
        return p1.x == p2.x && p1.y == p2.y;
    }

    public int ToPlanetID()
    {
        // The casts truncate toward zero, so (12.7, 34.2) gives 1012034.
        return 1000000 + (int)x * 1000 + (int)y;
    }
}
