/// <summary>
/// Confirmation prompts kept in PromptInfo; the values are PromptOpcode's.
/// </summary>
public enum PromptType
{
    BuildingSpeedUp = PromptOpcode.SpeedupBuild,
}
