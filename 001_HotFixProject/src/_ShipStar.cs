/*
 * Shows a row of filled and background star markers by activating the first num objects of each
 * array. The constructor finds both sets by child path, pairing stars[i] with backs[i]. SetStar
 * and SetMaxStar each store their count and toggle their own array.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ShipStar
{
    public GameObject[] _star;            //红心
    public GameObject[] _starBack;        //白心
    public Transform transform;
    public int Star { get; private set; }
    public int MaxStar { get; private set; }

    public void SetStar(int num)
    {
        this.Star = num;
        // A count of 0 or less hides every marker, and a count past the array length shows them
        // all.
        for (int i = 0; i < _star.Length; i++)
        {
            _star[i].SetActive(i < num);
        }
    }
    public void SetMaxStar(int num)
    {
        this.MaxStar = num;
        for (int i = 0; i < _starBack.Length; i++)
        {
            _starBack[i].SetActive(i < num);
        }
    }

    public _ShipStar(Transform t, string[] stars, string[] backs)
    {
        transform = t;
        _star = new GameObject[stars.Length];
        _starBack = new GameObject[backs.Length];
        // A single loop bounded by backs.Length fills both arrays.
        for (int i = 0, imax = backs.Length; i < imax; i++)
        {
            _star[i] = t.Find(stars[i]).gameObject;
            _starBack[i] = t.Find(backs[i]).gameObject;
        }
    }
}
