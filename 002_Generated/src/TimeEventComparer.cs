/*
 * Orders longs in reverse: Compare(3, 5) returns 1, so larger values rank first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(TimeManager))]
public class TimeEventComparer : IComparer<long>
{
    public int Compare(long left, long right)
    {
        return -left.CompareTo(right);
    }
}
