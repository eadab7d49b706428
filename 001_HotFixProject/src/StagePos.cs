/*
 * Holds a mutable pair of integer x and y coordinates, both set by the constructor.
 */
using UnityEngine;

public class StagePos
{
    public int x;
    public int y;
    public StagePos(int _x, int _y)
    {
        x = _x;
        y = _y;
    }
}
