/*
 * Value type with private fields for id, type, lv, cqr_uid, cqr_uname and a WorldVector2 pos.
 */
#region Struct world_unit_info

public struct world_unit_info
{
    private int id;
    private int type;
    private int lv;
    private int cqr_uid;
    private string cqr_uname;
    private WorldVector2 pos;
}

#endregion
