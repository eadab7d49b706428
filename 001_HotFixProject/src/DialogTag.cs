/// <summary>
/// Integer dialog tags from _D_Default at 0 to _D_Mall at 10. Each tag is one more than the one
/// declared before it.
/// </summary>
public static class DialogTag
{
    public const int _D_Default = 0;
    public const int _D_Fleet = 1;
    public const int _D_PlayerInfo = 2;
    public const int _D_Stages = 3;
    public const int _D_Airship = 4;
    public const int _D_Email = 5;
    public const int _D_Mission = 6;
    public const int _D_Pay = 7;
    public const int _D_Country = 8;
    public const int _D_World_Collection = 9;
    public const int _D_Mall = 10;
}
