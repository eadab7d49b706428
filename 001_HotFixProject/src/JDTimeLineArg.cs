using System;

/// <summary>
/// One step of a JDTimeLine: Callback runs once Time seconds after the timeline started.
/// </summary>
public class JDTimeLineArg
{
    public float Time;
    public Action Callback;
}
