/// <summary>
/// Protocol constants.
/// </summary>
public class Proto
{
    /// <summary>
    /// Push opcodes not named in OpcodePush (free numbers of the 20xx range).
    /// </summary>
    public enum Opcode
    {
        OPCODE_ARENA_START = 2017,
        OPCODE_SHIP_EQUIP_CHANGE = 2020,
    }
}
