using System;
using System.Collections.Generic;

/// <summary>
/// Reply type of calls whose reply carries no data.
/// </summary>
[Serializable]
public class P_None
{
}
