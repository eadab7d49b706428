/// <summary>
/// 个人设置项定义
/// </summary>
public static class GameSetting
{
    // 音效开关
    public const string Key_Sound = "_gs_sound";

    // 音乐开关
    public const string Key_BGM = "_gs_bgm";

    // 音效默认音量
    public const float SoundValue = 1;

    // 背景音乐默认音量
    public const float BgmValue = 1;
}
