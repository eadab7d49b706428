/// <summary>
/// Whether the player may switch language. The SDK config gives Single/Multi, the settings
/// dialog reads HideAll/ShowAll: the same two values under two names.
/// </summary>
public enum LangSwitchMode
{
    LangSwitchModeHideAll, // 只显示默认语言
    LangSwitchModeShowAll, // 显示所有语言
    SingleLanguage = LangSwitchModeHideAll,
    MultiLanguage = LangSwitchModeShowAll
}
