using System;
using System.Collections.Generic;

/// <summary>
/// Reply of harvesting a research step.
/// </summary>
[Serializable]
public class P_HarvestTech
{
    public int tid;
    public int tstep;
    public int finished;
    public long ts;
}
