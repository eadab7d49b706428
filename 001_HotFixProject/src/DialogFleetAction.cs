/// <summary>
/// Single-method contract that recomputes an action cost from a soldier count.
/// </summary>
public interface DialogFleetAction
{
    // 刷新行动消耗
    void RefreshActionCost(int solderNum);
}
