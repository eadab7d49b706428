using System;
using System.Collections.Generic;

/// <summary>
/// A translated text.
/// </summary>
[Serializable]
public class P_TransMsg
{
    public int id;
    public string source;
    public string trans;
}
