/// <summary>
/// Confirmation prompts kept in PromptInfo; the values are PromptOpcode's.
/// </summary>
public enum PromptDataType
{
    BUILDING_SPEED = PromptOpcode.SpeedupBuild,
    SOLDIER_SPEED = PromptOpcode.SpeedupRobot,
    SPEEDUP_BUYANDUSE = PromptOpcode.BuySpeedupProp,
}
