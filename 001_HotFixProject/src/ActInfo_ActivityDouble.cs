/// <summary>
/// Activity type that adds nothing to the shared ActivityInfo behaviour.
/// </summary>
public class ActInfo_ActivityDouble : ActivityInfo
{
}
