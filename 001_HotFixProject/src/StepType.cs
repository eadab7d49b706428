/// <summary>
/// Four steps that alternate waiting and in-progress: WaitMid=0, InMidday=1, WaitEvening=2 and
/// InEvening=3.
/// </summary>
public enum StepType
{
	WaitMid,

	InMidday,

	WaitEvening,

	InEvening
}
