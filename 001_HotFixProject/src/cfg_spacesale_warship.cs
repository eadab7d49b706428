/*
 * Plain holder pairing an id and modelId with a list of ints.
 */
using System.Collections.Generic;
using UnityEngine;

public class cfg_spacesale_warship
{
    public int id;
    public int modelId;

    public List<int> shipList;
}
