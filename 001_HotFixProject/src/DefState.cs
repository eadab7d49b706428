/// <summary>
/// Three states with implicit values by declaration order: Def=0, Add=1, Lock=2.
/// </summary>
public enum DefState
{
    Def,
    Add,   
    Lock, 
}
