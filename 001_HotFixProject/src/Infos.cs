using System;
using System.Collections.Generic;

/// <summary>
/// Bag content as the server sends it (reply of getBagInfo).
/// </summary>
[Serializable]
public class Infos
{
    public List<P_ItemInBag> item = new List<P_ItemInBag>();
}
