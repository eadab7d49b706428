/// <summary>
/// Three states with implicit values by declaration order: Lock=0, Unlock=1 and Actived=2.
/// </summary>
public enum TechCloneStateType
{
	Lock,

	Unlock,

	Actived
}
