/// <summary>
/// Kind of unlock condition of a commander level feature (cfg_lv_feature.type).
/// </summary>
public enum LvProtoFeature_Type
{
    Game = 1,
    Building = 2,
    Tech = 3,
}
