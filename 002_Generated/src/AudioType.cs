/// <summary>
/// 音源类型：AudioManager 为 AS_Bgm 到 AS_Max（不含）之间的每个值建一个 AudioSource，
/// 所以所有值必须连续且 AS_Max 在最后。AS_Bgm/AS_Ambient 循环播放，其余都算音效。
/// </summary>
public enum AudioType
{
    AS_Bgm = 0,
    AS_Ambient,
    AS_Operation,

    // 游戏里各模块使用的音效通道
    bg,
    building,
    Button,
    Dialog,
    effect,
    Effect,
    ES,
    FX,
    gameSFX,
    GameSFX,
    military,
    Mp3,
    Music,
    SE,
    Sfx,
    Sound,
    SOUND,
    SoundEffect,
    ST_BLOCKUNLOCK_2,
    ST_WE_BUILD_1,
    Talk,
    Tip,
    TYPE_SOUND,
    Ui,
    UI,
    UIMessage,
    UISound,
    Voice,

    AS_Max,
}
