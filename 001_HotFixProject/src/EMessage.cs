/// <summary>
/// Server push opcodes under the names the info modules use; the values are OpcodePush's.
/// </summary>
public enum EMessage
{
    NewMail = OpcodePush.NEW_MAIL,
    BuildingUnlock = OpcodePush.UNLOCK_BUILDING,
    PirateAttacked = OpcodePush.BEAT_WILD_PRIATES,
    ResetCityBuildCount = OpcodePush.SERVER_REFRESH,
    CountryDaily = OpcodePush.STATE_RANK_REFRESH,
    DailyRefresh = OpcodePush.DAILY_REWARD_REFRESH,
    State = OpcodePush.PUSH_STATE_BROADCAST,
}
